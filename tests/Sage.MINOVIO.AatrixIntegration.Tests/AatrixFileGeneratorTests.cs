/*
 * Checks the AatrixFileGenerator constructor. A valid call creates the folders of the output path
 * and builds the VER and DAT header lines. Missing or badly formed arguments throw. The TIN-type
 * rule is reached through a derived class with a public static wrapper, and that rule follows
 * where the dashes sit.
 */
using System;
using System.IO;
using AatrixUtility;
using Xunit;

namespace Sage.MINOVIO.AatrixIntegration.Tests
{
    public class AatrixFileGeneratorTests
    {
        /// <summary>A host's generator, as a host derives one.</summary>
        class HostFileGenerator : AatrixFileGenerator
        {
            /// <summary>
            /// Passes fixed valid arguments to the base constructor. Quarter and month are both 0,
            /// the unset case that leaves those DAT columns empty.
            /// </summary>
            public HostFileGenerator(string outputPath) : base("data", outputPath, "01/01/2024", "12/31/2024", 2024, 0, 0, "key") { }

            public static string TinType(string tin, string defaultValue)
            {
                return DetermineTIN_Type(tin, defaultValue);
            }
        }

        [Fact]
        public void FilingRunCreatesTheOutputFolderAndItsHeaderRecords()
        {
            using (TempFolder folder = new TempFolder())
            {
                string output = Path.Combine(folder.Path, "Aatrix Forms", "W2", "Payroll.aef");
                // The output path's folders do not exist yet. The constructor alone must create
                // them, two levels deep here, before any record is written.
                AatrixFileGenerator generator = new AatrixFileGenerator("data", output, "04/01/2024", "06/30/2024", 2024, 2, 0, "key");

                Assert.True(Directory.Exists(Path.GetDirectoryName(output)));
                // The vendor and program names in VER come from no argument, so the generator
                // supplies them itself.
                Assert.Equal("VER\t2.11\tExamplesoft\tExamplesoft Construction Suite", generator.VER);
                // Quarter 2 with month 0 gives year, 2, an empty month, then the two dates. The
                // next call uses quarter 0 and month 6, so the quarter column is empty and the
                // month column holds 6.
                Assert.Equal("DAT\t2024\t2\t\t04/01/2024\t06/30/2024", generator.DAT);
                Assert.Equal("DAT\t2024\t\t6\t01/01/2024\t12/31/2024",
                             new AatrixFileGenerator("data", output, "01/01/2024", "12/31/2024", 2024, 0, 6, "key").DAT);
            }
        }

        [Fact]
        public void FilingRunChecksItsArguments()
        {
            string output = Path.Combine(Path.GetTempPath(), "Payroll.aef");
            // An empty string and null both count as missing for the data, output and date
            // arguments, and both throw ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new AatrixFileGenerator("", output, "01/01/2024", "12/31/2024", 2024, 0, 0, "key"));
            Assert.Throws<ArgumentNullException>(() => new AatrixFileGenerator("data", null, "01/01/2024", "12/31/2024", 2024, 0, 0, "key"));
            Assert.Throws<ArgumentNullException>(() => new AatrixFileGenerator("data", output, "", "12/31/2024", 2024, 0, 0, "key"));
            Assert.Throws<ArgumentNullException>(() => new AatrixFileGenerator("data", output, "01/01/2024", null, 2024, 0, 0, "key"));
            // Year 1989, quarter 5 and month 13 are out of range. A date not written as MM/DD/YYYY
            // is treated as out of range too, not as missing.
            Assert.Throws<ArgumentOutOfRangeException>(() => new AatrixFileGenerator("data", output, "01/01/1989", "12/31/1989", 1989, 0, 0, "key"));
            Assert.Throws<ArgumentOutOfRangeException>(() => new AatrixFileGenerator("data", output, "01/01/2024", "12/31/2024", 2024, 5, 0, "key"));
            Assert.Throws<ArgumentOutOfRangeException>(() => new AatrixFileGenerator("data", output, "01/01/2024", "12/31/2024", 2024, 0, 13, "key"));
            Assert.Throws<ArgumentOutOfRangeException>(() => new AatrixFileGenerator("data", output, "2024-01-01", "12/31/2024", 2024, 0, 0, "key"));
        }

        [Fact]
        public void TinTypeFollowsTheDashesOfAnEinOrAnSsn()
        {
            // A dash after two digits marks an EIN and gives 1, whatever the default. A dash after
            // three digits marks an SSN and gives 2. Dashless or empty input returns the default
            // unchanged.
            Assert.Equal("1", HostFileGenerator.TinType("12-3456789", "2"));
            Assert.Equal("2", HostFileGenerator.TinType("123456789", "2"));
            Assert.Equal("2", HostFileGenerator.TinType("123-45-6789", "1"));
            Assert.Equal("1", HostFileGenerator.TinType("123456789", "1"));
            Assert.Equal("1", HostFileGenerator.TinType("", "1"));
        }
    }
}
