/*
 * Checks Setup's folder, history and string helpers against a real temporary company folder.
 * OpenCompany points the process-wide company data-folder setting at a new temp folder for the
 * life of a test, so the folder and history calls work on files the test itself creates. The other
 * tests cover path joining, the no-company error, EIN and SQL cleanup, the wait cursor and the
 * host log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Sage.Data.CRE;
using Xunit;

namespace Sage.MINOVIO.AatrixIntegration.Tests
{
    public class SetupTests
    {
        /// <summary>Mono gives listed folders with '/', where the library joins with '\\'.</summary>
        static string Slashes(string path)
        {
            return path.Replace('\\', '/');
        }

        [Fact]
        public void CompanyFolderIsMadeOnceForAnEinWithOrWithoutItsDash()
        {
            using (OpenCompany company = new OpenCompany())
            {
                // The EIN's folder is made on first request and holds a config.ini that names the
                // data file and the folder itself.
                string folder = Setup.GetOutputFileGUIDFedIDDirectory("Payroll", "W2", "12-3456789");

                Assert.StartsWith(company.DataFolder.Path + "\\Aatrix Forms\\W2\\", folder);
                Assert.Equal(new[] { "[CONFIG]", "Mode=History", "Form=", "DataFile=" + folder + "\\Payroll.aef", "Company=12-3456789", "CompanyDir=" + folder, "HistoryFilter=All" },
                             File.ReadAllLines(folder + "\\config.ini"));
                // The EIN without its dash and a repeated request both return the same folder, and
                // afterwards only one folder exists under W2.
                Assert.Equal(Slashes(folder), Slashes(Setup.GetOutputFileGUIDFedIDDirectory("Payroll", "W2", "123456789")));
                Assert.Equal(Slashes(folder), Slashes(Setup.GetOutputFileGUIDFedIDDirectory("Payroll", "W2", "12-3456789")));
                Assert.Single(Directory.GetDirectories(Path.Combine(company.DataFolder.Path, "Aatrix Forms", "W2")));
                Assert.NotEqual(Slashes(folder), Slashes(Setup.GetOutputFileGUIDFedIDDirectory("Payroll", "W2", "98-7654321")));
            }
        }

        [Fact]
        public void HistoryListsOnlyCompaniesWhoseDraftsOrHistoriesHoldMoreThanTheDataFile()
        {
            using (OpenCompany company = new OpenCompany())
            {
                string dataFileOnly = Setup.GetOutputFileGUIDFedIDDirectory("Payroll", "W2", "11-1111111");
                string drafted = Setup.GetOutputFileGUIDFedIDDirectory("Payroll", "W2", "22-2222222");
                string filed = Setup.GetOutputFileGUIDFedIDDirectory("Payroll", "W2", "33-3333333");
                Setup.GetOutputFileGUIDFedIDDirectory("Payroll", "W2", "44-4444444");
                // The first company's Drafts holds only the data file, the second gets a draft and
                // the third a history; the fourth has neither folder.
                Directory.CreateDirectory(dataFileOnly + "\\Drafts");
                File.WriteAllText(dataFileOnly + "\\Drafts\\Payroll.aef", "");
                Directory.CreateDirectory(drafted + "\\Drafts");
                File.WriteAllText(drafted + "\\Drafts\\W2.dft", "");
                Directory.CreateDirectory(filed + "\\Histories");
                File.WriteAllText(filed + "\\Histories\\W2.hst", "");

                Dictionary<string, string> history = Setup.GetFedIDHistoryList("Payroll", "W2");

                // Only the draft and history companies are listed, keyed by EIN with its dash and
                // mapped to their folders.
                Assert.Equal(2, history.Count);
                Assert.Equal(Slashes(drafted), Slashes(history["22-2222222"]));
                Assert.Equal(Slashes(filed), Slashes(history["33-3333333"]));
            }
        }

        [Fact]
        public void DataFileAndCompanyFolderPaths()
        {
            // The data file is the folder joined with the name plus the .aef extension.
            Assert.Equal("C:\\Data\\Company\\Payroll.aef", Setup.GetOutputFullFilePath("Payroll", "C:\\Data\\Company"));

            using (TempFolder folder = new TempFolder())
            {
                string company = Path.Combine(folder.Path, "Company");
                Setup.CreateAatrixFolder(company);
                // A second call on a folder that already exists must not fail.
                Setup.CreateAatrixFolder(company);
                Assert.True(Directory.Exists(company));
            }
        }

        [Fact]
        public void NoOpenCompanyEndsInTheDataFolderError()
        {
            // Clearing the setting leaves no open company, so reading DataFolderPath throws.
            Environment.SetEnvironmentVariable(CRESession.CompanyDataFolderSetting, null);
            Assert.Equal("STOW1099 node is missing:", Assert.Throws<AatrixErrorException>(() => Setup.DataFolderPath).Message);
        }

        [Fact]
        public void EinAndSqlStrings()
        {
            // The result ends at the ninth digit and keeps the dash; shorter text is left alone.
            Assert.Equal("12-3456789", Setup.TruncateToNineDigits("12-3456789-0001"));
            Assert.Equal("1234", Setup.TruncateToNineDigits("1234"));
            // Without the letters flag only digits and dashes survive; with it, upper and lower
            // case letters stay too, while spaces and ! go either way.
            Assert.Equal("12-3456789", Setup.RemoveBadChars("12-345 6789 AB!", false));
            Assert.Equal("12-3456789ABz", Setup.RemoveBadChars("12-345 6789 ABz!", true));
            // Each single quote is doubled.
            Assert.Equal("O''Brien''s", Setup.MakeStringSafeForSQL("O'Brien's"));
        }

        [Fact]
        public void WaitCursorShowsTheBusyCursorUntilDisposed()
        {
            using (new Setup.WaitCursor())
            {
                // Inside the block the current cursor is the wait cursor, and disposal sets it
                // back to the arrow.
                Assert.Same(System.Windows.Forms.Cursors.WaitCursor, System.Windows.Forms.Cursor.Current);
            }
            Assert.Same(System.Windows.Forms.Cursors.Arrow, System.Windows.Forms.Cursor.Current);
        }

        [Fact]
        public void LogMessageReachesTheHostLog()
        {
            TextWriter error = Console.Error;
            StringWriter log = new StringWriter();
            // The log is read from standard error, so the test captures it and restores the real
            // writer in finally, even if the call throws.
            Console.SetError(log);
            try
            {
                Log.WriteLogMessage("Unable to register", Sage.Logging.LogSeverity.Error, "Aatrix Tasks");
            }
            finally
            {
                Console.SetError(error);
            }
            // The line reads severity, then the source in brackets, then the message.
            Assert.Equal("Error [Aatrix Tasks] Unable to register" + Environment.NewLine, log.ToString());
        }
    }
}
