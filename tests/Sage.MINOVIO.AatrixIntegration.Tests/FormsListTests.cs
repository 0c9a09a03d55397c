/*
 * Checks AatrixFormsReader, taken from Setup.FormReader, which lists forms by group: federal or
 * state, payroll or 1099, and Canadian. It also checks AatrixForm, which parses one tab-separated
 * form line into typed properties. The expected form names depend on the forms data behind
 * Setup.FormReader.
 */
using System;
using System.Linq;
using Xunit;

namespace Sage.MINOVIO.AatrixIntegration.Tests
{
    public class FormsListTests
    {
        static string[] Names(System.Collections.Generic.List<AatrixForm> forms)
        {
            return forms.Select(f => f.FormName).ToArray();
        }

        [Fact]
        public void PayrollFormsKeepTheStatesPayrollFormsAndTurnI9AndW4IntoBlankForms()
        {
            AatrixFormsReader reader = Setup.FormReader;

            System.Collections.Generic.List<AatrixForm> federal = reader.GetFederalPayrollForms();
            // The I-9 and W-4 forms come back as blank forms with no reporting period. A fixed
            // note about printing a blank form is added to the description after a blank line.
            Assert.Equal(new[] { "941", "W2", "I-9_FORM", "W-4_FORM" }, Names(federal));
            AatrixForm i9 = federal[2];
            Assert.Equal(FormType.BlankForm, i9.FormType);
            Assert.Equal(ReportPeriod.None, i9.ReportingPeriod);
            Assert.Equal("Employment eligibility verification.\n\nPRINTS A BLANK FORM WITH ONLY YOUR COMPANY INFORMATION FILLED IN.", i9.Description);
            Assert.Equal(FormType.Federal, federal[0].FormType);
            // The reader keeps its forms as read: a second call gives the note once again.
            Assert.Equal(i9.Description, reader.GetFederalPayrollForms()[2].Description);

            // A state's call returns only that state's payroll forms, not its 1099 forms.
            Assert.Equal(new[] { "CA_DE9" }, Names(reader.GetStatePayrollForms("CA")));
        }

        [Fact]
        public void FormsOf1099AndCanada()
        {
            AatrixFormsReader reader = Setup.FormReader;
            Assert.Equal(new[] { "1099MISC" }, Names(reader.GetFederal1099Forms()));
            Assert.Equal(new[] { "CA_1099" }, Names(reader.GetState1099Forms("CA")));
            Assert.Equal(new[] { "ROE", "T4_EMPLOYEE_FORM" }, Names(reader.GetCanadianPayrollForms()));
        }

        [Fact]
        public void FormLineGivesItsNineColumnsAndRejectsUnknownCodes()
        {
            // The nine columns are name, display name, state, type text, modify date, payment
            // flag, reporting period code, breakout code and description. The bracketed tag that
            // leads the description is dropped. Here 1 reads as a payment form, 4 as monthly
            // reporting and 3 as monthly breakout.
            AatrixForm form = new AatrixForm("CA_DE9\tCalifornia DE 9\tCA\tState/SUTA\t10/01/2026\t1\t4\t3\t[DE9] Quarterly return.");
            Assert.Equal("California DE 9", form.DisplayName);
            Assert.Equal("CA", form.State);
            Assert.Equal(FormType.State_SUTA, form.FormType);
            Assert.Equal("10/01/2026", form.ModifyDate);
            Assert.True(form.IsPaymentForm);
            Assert.Equal(ReportPeriod.Monthly, form.ReportingPeriod);
            Assert.Equal(DataBreakout.Monthly, form.DataBreakoutPeriod);
            Assert.Equal("Quarterly return.", form.Description);

            // An unknown type text, reporting code 6 and breakout code 0 each throw a plain
            // Exception that names the bad value.
            Assert.Equal("did not recognize form type: Payroll", Assert.Throws<Exception>(() => new AatrixForm("X\tX\tFE\tPayroll\t01/01/2026\t0\t1\t1\t[X] X")).Message);
            Assert.Equal("did not recognize reporting period: 6", Assert.Throws<Exception>(() => new AatrixForm("X\tX\tFE\tW2\t01/01/2026\t0\t6\t1\t[X] X")).Message);
            Assert.Equal("did not recognize data break out period: 0", Assert.Throws<Exception>(() => new AatrixForm("X\tX\tFE\tW2\t01/01/2026\t0\t1\t0\t[X] X")).Message);
        }
    }
}
