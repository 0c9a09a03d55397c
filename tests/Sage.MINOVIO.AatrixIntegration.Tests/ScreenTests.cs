/*
 * Drives the 1099 form and the progress dialog as real Windows Forms windows and checks what a
 * user would see. Host1099Form derives from Aatrix1099Form the way a host program does, adds its
 * own buttons and exposes the protected FEIN check. MessageBoxAnswer clicks through the message
 * box that the form's constructor raises. ToolTipOf reads the form's private tooltips by
 * reflection, so their text can be compared before and after the form is disposed.
 */
using System.Reflection;
using System.Windows.Forms;
using Sage.MINOVIO.AatrixQueryManager;
using Xunit;

namespace Sage.MINOVIO.AatrixIntegration.Tests
{
    public class ScreenTests
    {
        /// <summary>A host's 1099 form, derived as a host derives one.</summary>
        class Host1099Form : Aatrix1099Form
        {
            public readonly Button History = new Button { Text = "History" };
            public readonly Button Generate = new Button { Text = "Generate" };

            public Host1099Form()
            {
                Controls.Add(History);
                Controls.Add(Generate);
                // Wires the base form's load handler as a host must; the title check after Show
                // depends on Load reaching it.
                Load += base_Load;
            }

            public bool CheckFEIN(string ein, bool isCanadaEIN, bool isForeignEntity, out string message)
            {
                // ValidateFEIN takes the message by ref, so it needs an assigned start value; the
                // wrapper hands it back as an out parameter for the tests.
                string text = "";
                bool valid = ValidateFEIN(ein, isCanadaEIN, isForeignEntity, ref text);
                message = text;
                return valid;
            }
        }

        static string ToolTipOf(Aatrix1099Form form, string toolTipField, Control control)
        {
            // The lookup goes through typeof(Aatrix1099Form) because GetField on the derived type
            // does not return private fields declared on a base class.
            ToolTip toolTip = (ToolTip)typeof(Aatrix1099Form).GetField(toolTipField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            return toolTip.GetToolTip(control);
        }

        [Fact]
        public void FormOpensWithoutTheUpdateCheckWhenTheUserGoesOnWithoutAatrixOnline()
        {
            Setup.TaskTitle = "Northwind Payroll - 1099 Forms";
            Host1099Form form;
            // The constructor itself raises one message box captioned eFile Connectivity, and
            // answering Yes lets construction finish.
            using (MessageBoxAnswer answer = new MessageBoxAnswer("Yes"))
            {
                form = new Host1099Form();
                Assert.Equal(1, answer.Count);
                Assert.Equal("eFile Connectivity", answer.Caption);
            }
            using (form)
            {
                form.Show();
                Assert.Equal("Northwind Payroll - 1099 Forms", form.Text);

                form.SetHistoryButtonToolTip(form.History, "Open the 1099 history");
                form.SetGenerateButtonToolTip(form.Generate, "Generate the 1099 data file");
                Assert.Equal("Open the 1099 history", ToolTipOf(form, "_historyButton1099ToolTip", form.History));
                Assert.Equal("Generate the 1099 data file", ToolTipOf(form, "_generateButton1099ToolTip", form.Generate));
            }
            // Once the using block has disposed the form, both private tooltips report empty text
            // for the buttons.
            Assert.Equal("", ToolTipOf(form, "_historyButton1099ToolTip", form.History));
            Assert.Equal("", ToolTipOf(form, "_generateButton1099ToolTip", form.Generate));

            // Answering No makes the constructor throw instead of returning a form.
            using (new MessageBoxAnswer("No"))
            {
                Assert.Throws<AatrixErrorException>(() => new Host1099Form());
            }
        }

        [Fact]
        public void FeinIsNineDigitsInTheUsAndNineDigitsTwoLettersFourDigitsInCanada()
        {
            using (new MessageBoxAnswer("Yes"))
            using (Host1099Form form = new Host1099Form())
            {
                string message;
                // The U.S. rule is nine digits, with a dash allowed after the second; eight
                // digits, a letter or spaces fail.
                Assert.True(form.CheckFEIN("12-3456789", false, false, out message));
                Assert.False(form.CheckFEIN("12345678", false, false, out message));
                Assert.Equal("The specified value is not a valid U.S. FEIN.", message);
                Assert.False(form.CheckFEIN("12345678A", false, false, out message));
                Assert.False(form.CheckFEIN("123 456 789", false, false, out message));

                // The Canadian rule is nine digits, two letters and four digits, fifteen
                // characters in all; a digit in a letter slot, or only three trailing digits,
                // fails.
                Assert.True(form.CheckFEIN("123456789RP0001", true, false, out message));
                Assert.False(form.CheckFEIN("1234567890P0001", true, false, out message));
                Assert.Equal("The specified value is not a valid Canadian FEIN.", message);
                Assert.False(form.CheckFEIN("123456789RP001", true, false, out message));
                Assert.Equal("The specified value is not a valid Canadian FEIN.", message);

                // With the foreign flag the call fails with the foreign payer message, even for
                // nine plain digits.
                Assert.False(form.CheckFEIN("123456789", false, true, out message));
                Assert.Equal("App message : Foreign Payer", message);
            }
        }

        [Fact]
        public void ProgressDialogMovesItsBarWithTheRecordsAndCountsClosingAsCancel()
        {
            using (ProgressIndicator progress = new ProgressIndicator("Printing 1099 Forms", "Compiling data for vendor"))
            {
                Label staticText = (Label)progress.Controls["IDC_PROGRESS_STATIC_TEXT"];
                Label dynamicText = (Label)progress.Controls["IDC_PROGRESS_DYNAMIC_TEXT"];
                ProgressBar bar = (ProgressBar)progress.Controls["progressBar1"];
                progress.Show();
                Assert.Equal("Printing 1099 Forms", progress.Text);
                Assert.Equal("Compiling data for vendor", staticText.Text);
                // The dynamic label sits five pixels to the right of the static label.
                Assert.Equal(staticText.Right + 5, dynamicText.Left);

                // Before TotalRecordCount is set, a refresh leaves the bar at 0 and the name
                // unshown.
                progress.RefreshProgress(10, "Northwind Traders");
                Assert.Equal(0, bar.Value);
                Assert.Equal("", dynamicText.Text);

                progress.TotalRecordCount = 40;
                progress.RefreshProgress(10, "Northwind Traders");
                // With a total of 40, record 10 puts the bar at 24.
                Assert.Equal(24, bar.Value);
                Assert.Equal("Northwind Traders", dynamicText.Text);
                progress.RefreshProgress(0, "Alfreds Futterkiste");
                Assert.Equal(0, bar.Value);
                // Record 80, past the total of 40, is held at the bar's top value of 100.
                progress.RefreshProgress(80, "Ernst Handel");
                Assert.Equal(100, bar.Value);

                Assert.False(progress.CancelReport);
                ((Button)progress.Controls["btnCancel"]).PerformClick();
                Assert.True(progress.CancelReport);
                // Closing the window sets CancelReport again after this reset, so a close counts
                // as a cancel.
                progress.CancelReport = false;
                progress.Close();
                Assert.True(progress.CancelReport);
            }
        }
    }
}
