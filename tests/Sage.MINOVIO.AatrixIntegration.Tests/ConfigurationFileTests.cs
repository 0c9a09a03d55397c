/*
 * Checks ConfigurationFile, which writes the [CONFIG] section that the viewer is started with. The
 * constructor takes the path, the federal employer id and the mode. The other values are set as
 * properties before WriteConfigurationFile. Writing checks the values the mode needs and creates
 * the missing folder of the path, here a company subfolder.
 */
using System;
using System.IO;
using Xunit;

namespace Sage.MINOVIO.AatrixIntegration.Tests
{
    public class ConfigurationFileTests
    {
        [Theory]
        [InlineData(eOperationMode.Normal, eHistoryFilter.All, "Normal", "All")]
        [InlineData(eOperationMode.History, eHistoryFilter.Payroll, "History", "Payroll")]
        [InlineData(eOperationMode.Register, eHistoryFilter.l099, "Register", "1099")]
        [InlineData(eOperationMode.Normal, eHistoryFilter.HR, "Normal", "HR")]
        public void WritesTheConfigLinesForEachModeAndFilter(eOperationMode mode, eHistoryFilter filter, string modeText, string filterText)
        {
            using (TempFolder folder = new TempFolder())
            {
                string path = Path.Combine(folder.Path, "company", "config.ini");
                ConfigurationFile config = new ConfigurationFile(path, "12-3456789", mode);
                config.HistoryFilter = filter;
                config.AatrixForm = "941";
                config.DataFile = "Payroll.aef";
                config.CompanyDirectory = "company";

                Assert.True(config.WriteConfigurationFile());
                Assert.Equal(new[] { "[CONFIG]", "Mode=" + modeText, "Form=941", "DataFile=Payroll.aef", "Company=12-3456789", "CompanyDir=company", "HistoryFilter=" + filterText },
                             File.ReadAllLines(path));
            }
        }

        [Fact]
        public void FederalEmployerIdMustBeNineDigits()
        {
            // The id is checked at construction. Empty points the user to Tax Group Setup, eight
            // digits fails the count, and letters fail the digit check. A dash is allowed and is
            // not counted as a digit.
            Assert.Contains("Tax Group Setup", Assert.Throws<ArgumentOutOfRangeException>(() => new ConfigurationFile("config.ini", "", eOperationMode.History)).Message);
            Assert.Contains("nine digits", Assert.Throws<ArgumentOutOfRangeException>(() => new ConfigurationFile("config.ini", "12-345678", eOperationMode.History)).Message);
            Assert.Contains("only digits", Assert.Throws<ArgumentOutOfRangeException>(() => new ConfigurationFile("config.ini", "12-34567AB", eOperationMode.History)).Message);
            // An empty path is rejected even when the id is valid.
            Assert.Throws<ArgumentOutOfRangeException>(() => new ConfigurationFile("", "123456789", eOperationMode.History));
        }

        [Fact]
        public void NormalModeNeedsFormAndDataFileWhereHistoryDoesNot()
        {
            using (TempFolder folder = new TempFolder())
            {
                string path = Path.Combine(folder.Path, "config.ini");
                ConfigurationFile config = new ConfigurationFile(path, "123456789", eOperationMode.Normal);
                config.DataFile = "Payroll.aef";
                // Normal mode checks the form and the data file at write time, not at
                // construction. Whichever is missing is named in the message.
                Assert.Contains("aatrixForm", Assert.Throws<ArgumentOutOfRangeException>(() => config.WriteConfigurationFile()).Message);

                config.AatrixForm = "941";
                config.DataFile = null;
                Assert.Contains("dataFile", Assert.Throws<ArgumentOutOfRangeException>(() => config.WriteConfigurationFile()).Message);

                // History mode writes with neither the form nor the data file set.
                Assert.True(new ConfigurationFile(path, "123456789", eOperationMode.History).WriteConfigurationFile());
            }
        }
    }
}
