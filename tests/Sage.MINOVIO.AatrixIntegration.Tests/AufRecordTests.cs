/*
 * Checks the header and pay-item records one at a time. Each record object builds its
 * tab-separated line in GetRecord, and optional fields stay empty or take defaults until their
 * setters run. The version test runs again under the de-DE culture, where the decimal separator is
 * a comma. This shows the version number is written with a dot whatever the thread culture.
 */
using System;
using System.Globalization;
using System.Threading;
using Sage.MINOVIO.AatrixIntegration.AUF_Records;
using Xunit;

namespace Sage.MINOVIO.AatrixIntegration.Tests
{
    public class AufRecordTests
    {
        [Fact]
        public void VerRecordCarriesTheAufVersionVendorAndProgram()
        {
            VER ver = new VER();
            Assert.Equal("VER\t2.11\tNorthwind Systems\tNorthwind Payroll", ver.GetRecord(ver.GetAufVersion(), "Northwind Systems", "Northwind Payroll"));

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.StartsWith("VER\t2.11\t", ver.GetRecord(ver.GetAufVersion(), "Northwind Systems", "Northwind Payroll"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void DatRecordLeavesQuarterAndMonthEmptyUntilSet()
        {
            // Quarter and month start unset and print as two empty fields between the year and the
            // dates.
            DAT dat = new DAT(2024, "01/01/2024", "03/31/2024");
            Assert.Equal("DAT\t2024\t\t\t01/01/2024\t03/31/2024", dat.GetRecord());

            dat.SetQuarter(1);
            dat.SetMonth(3);
            Assert.Equal("DAT\t2024\t1\t3\t01/01/2024\t03/31/2024", dat.GetRecord());
        }

        [Fact]
        public void DatRejectsOldYearsBadDatesAndOutOfRangeQuarterOrMonth()
        {
            // Dates must be exactly MM/DD/YYYY. Single-digit parts, year-first order and a mixed
            // separator are all out of range, as is a year before 1990.
            Assert.Throws<ArgumentOutOfRangeException>(() => new DAT(1989, "01/01/1989", "12/31/1989"));
            Assert.Throws<ArgumentOutOfRangeException>(() => new DAT(2024, "1/1/2024", "03/31/2024"));
            Assert.Throws<ArgumentOutOfRangeException>(() => new DAT(2024, "2024-01-01", "03/31/2024"));
            Assert.Throws<ArgumentOutOfRangeException>(() => new DAT(2024, "01/01/2024", "03-31/2024"));

            DAT dat = new DAT(2024, "01/01/2024", "12/31/2024");
            // Quarter runs 1 to 4 and month 1 to 12. Passing 0 is rejected rather than taken as
            // unset.
            Assert.Throws<ArgumentOutOfRangeException>(() => dat.SetQuarter(0));
            Assert.Throws<ArgumentOutOfRangeException>(() => dat.SetQuarter(5));
            Assert.Throws<ArgumentOutOfRangeException>(() => dat.SetMonth(0));
            Assert.Throws<ArgumentOutOfRangeException>(() => dat.SetMonth(13));
        }

        [Fact]
        public void PimRecordDefaultsDescriptionAndTaxTypeUntilSet()
        {
            // Until they are set, the description repeats the name and the tax type repeats the
            // number given. State, locality and account number stay empty.
            PIM pim = new PIM("Health Insurance", 7);
            Assert.Equal("PIM\tHealth Insurance\t7\tHealth Insurance\t7\t\t\t", pim.GetRecord());

            pim.SetDescription("Section 125 plan");
            pim.SetTaxType(12);
            pim.SetState("CA");
            pim.SetW2Locality("SF");
            pim.SetAccountNumber("A-100");
            Assert.Equal("PIM\tHealth Insurance\t7\tSection 125 plan\t12\tCA\tSF\tA-100", pim.GetRecord());
        }
    }
}
