/*
 * Checks how Assembler turns a map of field values into one tab-separated record line. The record
 * id comes first, then each column the record type defines, in its fixed order, empty where no
 * value was set. Maps are filled through SetData with enum keys, and a value the record type does
 * not define is dropped.
 */
using Sage.MINOVIO.AatrixIntegration.Assemblers;
using Xunit;

namespace Sage.MINOVIO.AatrixIntegration.Tests
{
    public class AssemblerTests
    {
        [Fact]
        public void RecordLineHasItsIdThenValuesInDefinitionOrderEmptyWhereNotSet()
        {
            CMPMap company = new CMPMap();
            company.SetData(eCMP.KindOfEmployer, "R");
            company.SetData(eCMP.Name, "Northwind Traders");
            company.SetData(eCMP.EIN, "12-3456789");

            // The CMP line has 39 fields: the id plus 38 columns. The name lands in column 1, the
            // EIN in column 20 and the kind of employer in the last, whatever order SetData was
            // called in.
            string[] fields = Assembler.GenerateRecordFile(Assembler.eRecordType.CMP, company).Split('\t');

            Assert.Equal(39, fields.Length);
            Assert.Equal("CMP", fields[0]);
            Assert.Equal("Northwind Traders", fields[1]);
            Assert.Equal("", fields[2]);
            Assert.Equal("12-3456789", fields[20]);
            Assert.Equal("R", fields[38]);
        }

        [Fact]
        public void UnusedColumnsStayEmptyAndFieldsOutsideTheDefinitionAreLeftOut()
        {
            GENMap wages = new GENMap();
            wages.SetData(eGEN.CheckDate, "01/15/2024");
            wages.SetData(eGEN.GrossPay, "1000.00");
            wages.SetData(eGEN.NetPay, "800.00");
            // Net pay sits two columns after gross pay with one empty column between. The 18
            // trailing tabs keep the unset columns, so the line keeps its full width.
            Assert.Equal("GEN\t01/15/2024\t1000.00\t\t800.00" + new string('\t', 18),
                         Assembler.GenerateRecordFile(Assembler.eRecordType.GEN, wages));

            RCPMap recipient = new RCPMap();
            recipient.SetData(eRCP.RecipientTIN, "123-45-6789");
            recipient.SetData(eRCP.PhoneNumber, "555-0100");
            // The phone number is set but does not appear: RCP defines no column for it, so only
            // the TIN and 22 empty columns remain.
            Assert.Equal("RCP\t123-45-6789" + new string('\t', 22),
                         Assembler.GenerateRecordFile(Assembler.eRecordType.RCP, recipient));
        }

        [Fact]
        public void FringeBenefitLine()
        {
            CFBMap benefit = new CFBMap();
            benefit.SetData(eCFB.FringeBenefitId, "7");
            benefit.SetData(eCFB.BenefitName, "Health Plan");
            benefit.SetData(eCFB.ContactPerson, "Andrew Fuller");
            // The benefit name sits one column after an empty one following the id, and seven
            // empty columns separate it from the contact.
            Assert.Equal("CFB\t7\t\tHealth Plan\t\t\t\t\t\t\tAndrew Fuller",
                         Assembler.GenerateRecordFile(Assembler.eRecordType.CFB, benefit));
        }

        [Fact]
        public void FormFieldLineStartsWithItsIdThenTheFormName()
        {
            FFDMap field = new FFDMap();
            field.SetData(eFFD.FormName, "941");
            field.SetData(eFFD.FieldName, "Line5a");
            field.SetData(eFFD.ItemNumber, "1");
            field.SetData(eFFD.FieldValue, "1250.00");
            field.SetData(eFFD.State, "FE");
            // FFD defines five columns here and all are set, so no empty fields follow.
            Assert.Equal("FFD\t941\tLine5a\t1\t1250.00\tFE",
                         Assembler.GenerateRecordFile(Assembler.eRecordType.FFD, field));
        }
    }
}
