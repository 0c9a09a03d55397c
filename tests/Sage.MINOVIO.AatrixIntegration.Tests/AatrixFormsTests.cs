/*
 * Drives the launch, update and connectivity steps against the forms program at
 * Setup.pathToAatrixApp. The log lines checked here follow the format of the AatrixForms program:
 * its arguments on one line, then each line of the /cfg file indented by two spaces. Its /update
 * check exit code comes from AATRIX_FORMS_UPDATE_CHECK. Dialogs are answered through
 * MessageBoxAnswer, so every user choice is scripted. Each test that changes that environment
 * value or ProgramFiles restores it in finally, because later tests in the same process read the
 * same settings.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Sage.MINOVIO.AatrixIntegration.Tests
{
    public class AatrixFormsTests
    {
        const string UpdateCheckSetting = "AATRIX_FORMS_UPDATE_CHECK";

        [Fact]
        public void OpeningAFormWritesTheCompanyConfigAndStartsTheViewerWithIt()
        {
            using (OpenCompany company = new OpenCompany())
            {
                // Setup builds the company folder from the file name, form and EIN. The config and
                // data file paths in the expected log sit inside that folder.
                string folder = Setup.GetOutputFileGUIDFedIDDirectory("Payroll", "941", "12-3456789");
                ViewerLog log = new ViewerLog();

                // The forms program quotes any argument that contains a space. The expected quoted
                // /cfg path therefore holds only while this folder path has a space in it.
                Assert.True(Run.LaunchFormsViewer("12-3456789", "941", "Payroll", folder, eOperationMode.Normal, eHistoryFilter.Payroll));

                // After the command line come the config lines in file order: mode, form, data
                // file, company EIN, company folder, then history filter.
                Assert.Equal(new[]
                {
                    "/v YOUR_VENDOR_CODE /cfg \"" + folder + "\\config.ini\" /key YOUR_AATRIX_KEY",
                    "  [CONFIG]", "  Mode=Normal", "  Form=941", "  DataFile=" + folder + "\\Payroll.aef",
                    "  Company=12-3456789", "  CompanyDir=" + folder, "  HistoryFilter=Payroll"
                }, log.WaitFor("HistoryFilter=Payroll"));
            }
        }

        [Fact]
        public void LauncherChecksItsArgumentsAndTheViewer()
        {
            // An empty path, a null vendor code and an empty config name all throw
            // ArgumentOutOfRangeException rather than ArgumentNullException.
            Assert.Throws<ArgumentOutOfRangeException>(() => new ProgramLauncher("", Setup.VENDOR_CODE));
            Assert.Throws<ArgumentOutOfRangeException>(() => new ProgramLauncher(Setup.pathToAatrixApp, null));
            Assert.Throws<ArgumentOutOfRangeException>(() => new ProgramLauncher(Setup.pathToAatrixApp, Setup.VENDOR_CODE).LaunchFormsViewer(""));
            using (TempFolder empty = new TempFolder())
            {
                // A folder without the viewer program passes construction and fails only at
                // launch, with FileNotFoundException.
                Assert.Throws<FileNotFoundException>(() => new ProgramLauncher(empty.Path, Setup.VENDOR_CODE).LaunchFormsViewer("config.ini"));
            }
        }

        [Fact]
        public void NoInstallEndsInNotInstalled()
        {
            // Setup keeps the install path in a private static field. Emptying that field and
            // pointing ProgramFiles at an empty folder leaves pathToAatrixApp nothing to find, so
            // it throws.
            FieldInfo cachedPath = typeof(Setup).GetField("_pathToAatrixApp", BindingFlags.NonPublic | BindingFlags.Static);
            string programFiles = Environment.GetEnvironmentVariable("ProgramFiles");
            using (TempFolder empty = new TempFolder())
            {
                cachedPath.SetValue(null, "");
                Environment.SetEnvironmentVariable("ProgramFiles", empty.Path);
                try
                {
                    Assert.Equal("Aatrix is not installed.", Assert.Throws<AatrixErrorException>(() => Setup.pathToAatrixApp).Message);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("ProgramFiles", programFiles);
                }
            }
        }

        [Fact]
        public void UpdateCheckReturnsWhatTheViewerSaysAndDoUpdateStartsIt()
        {
            ProgramLauncher launcher = new ProgramLauncher(Setup.pathToAatrixApp, Setup.VENDOR_CODE);
            // With the setting unset the program exits 0, which reads as NoUpdate. Exit 1 maps to
            // MandatoryUpdate.
            Assert.Equal(eUpdateCheckResult.NoUpdate, launcher.CheckForUpdates());
            Environment.SetEnvironmentVariable(UpdateCheckSetting, "1");
            try
            {
                Assert.Equal(eUpdateCheckResult.MandatoryUpdate, launcher.CheckForUpdates());
            }
            finally
            {
                Environment.SetEnvironmentVariable(UpdateCheckSetting, null);
            }

            ViewerLog log = new ViewerLog();
            // DoUpdate starts the program with /update and no word after it, unlike the check
            // call.
            launcher.DoUpdate();
            Assert.Contains("/v YOUR_VENDOR_CODE /update", log.WaitFor("/update"));
        }

        [Fact]
        public void UpdateQuestionIsAskedOnlyWhenThereIsAnUpdate()
        {
            using (MessageBoxAnswer answer = new MessageBoxAnswer("No"))
            {
                // With no update pending, the check gives NoUpdate and no question is shown, so
                // the scripted answer is never used.
                Run.DoUpdateIfNecessary();
                Assert.Equal(0, answer.Count);
            }
            // With exit code 2, No returns quietly after one question. Cancel throws. Yes starts
            // the update and then throws as well.
            Environment.SetEnvironmentVariable(UpdateCheckSetting, "2");
            try
            {
                using (MessageBoxAnswer answer = new MessageBoxAnswer("No"))
                {
                    Run.DoUpdateIfNecessary();
                    Assert.Equal(1, answer.Count);
                    Assert.StartsWith("An update is available for Aatrix.", answer.Text);
                }
                using (new MessageBoxAnswer("Cancel"))
                {
                    Assert.Throws<AatrixErrorException>(() => Run.DoUpdateIfNecessary());
                }
                ViewerLog log = new ViewerLog();
                using (new MessageBoxAnswer("Yes"))
                {
                    Assert.Throws<AatrixErrorException>(() => Run.DoUpdateIfNecessary());
                }
                Assert.Contains("/v YOUR_VENDOR_CODE /update", log.WaitFor("/update"));
            }
            finally
            {
                Environment.SetEnvironmentVariable(UpdateCheckSetting, null);
            }
        }

        [Fact]
        public void WithoutAatrixOnlineTheUserChoosesToGoOnWithoutTheUpdateCheck()
        {
            using (MessageBoxAnswer answer = new MessageBoxAnswer("Yes"))
            {
                // The connectivity check returns false here. Answering Yes lets the user go on;
                // answering No throws instead.
                Assert.False(Run.ValidateInternetConnection());
                Assert.Equal("eFile Connectivity", answer.Caption);
                Assert.Equal("Aatrix Tax Forms unavailable. Tax form processing is not available.", answer.Text);
            }
            using (new MessageBoxAnswer("No"))
            {
                Assert.Throws<AatrixErrorException>(() => Run.ValidateInternetConnection());
            }

            // Even with a mandatory update pending, UpdateAatrixIfNecessary asks only the
            // connectivity question. Answered Yes, it skips the update check entirely, so nothing
            // reaches the viewer log.
            Environment.SetEnvironmentVariable(UpdateCheckSetting, "1");
            try
            {
                ViewerLog log = new ViewerLog();
                using (MessageBoxAnswer answer = new MessageBoxAnswer("Yes"))
                {
                    Setup.UpdateAatrixIfNecessary();
                    Assert.Equal(1, answer.Count);
                }
                Assert.Empty(log.Lines());
            }
            finally
            {
                Environment.SetEnvironmentVariable(UpdateCheckSetting, null);
            }
        }
    }
}
