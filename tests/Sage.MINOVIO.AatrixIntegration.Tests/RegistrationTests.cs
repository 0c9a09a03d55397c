/*
 * Checks Setup.RegisterAatrix and the Registration wrapper around the registration library in the
 * install folder. As these tests show, the library reports nothing registered and refuses every
 * change. Each refusal throws AatrixRegException, with a message that names the call and the
 * reason. Creating a Registration changes the working directory and Dispose restores it, so tests
 * that load it put the old directory back themselves.
 */
using System;
using System.IO;
using Xunit;

namespace Sage.MINOVIO.AatrixIntegration.Tests
{
    public class RegistrationTests
    {
        const string Ein = "123456789";
        /// <summary>
        /// Every refused registration change ends its message with this reason.
        /// </summary>
        const string Refused = "the Aatrix registration service is not available.";

        [Fact]
        public void RegisteringACompanyIsRefusedReportedAndLogged()
        {
            // The working directory and standard error are saved so the test can capture the log
            // line and put both back whatever happens.
            string directory = Directory.GetCurrentDirectory();
            TextWriter error = Console.Error;
            StringWriter log = new StringWriter();
            // The host log writes each entry to standard error as severity, the task in brackets,
            // then the message. Redirecting standard error here captures that entry.
            Console.SetError(log);
            try
            {
                using (TempFolder folder = new TempFolder())
                using (MessageBoxAnswer answer = new MessageBoxAnswer("OK"))
                {
                    string company = Path.Combine(folder.Path, "Company");

                    // A refused registration is not thrown to the caller. RegisterAatrix shows the
                    // error, logs it and returns false, and it never creates the company folder.
                    Assert.False(Setup.RegisterAatrix("12-3456789", "Northwind Traders", company));

                    Assert.Equal("Error Registering Aatrix", answer.Caption);
                    // The dialog text gives the library call with the company name and EIN, then
                    // the refusal reason.
                    Assert.Equal("Aatrix Registration (RegisterUserEx, Northwind Traders, 12-3456789) - The company cannot be registered: " + Refused, answer.Text);
                    // Mono's Windows Forms may write a line of its own beside the log's when it opens the display.
                    Assert.Single(log.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None),
                                  "Error [Aatrix Tasks] We are unable to register Aatrix - " + answer.Text);
                    Assert.False(Directory.Exists(company));
                }
            }
            finally
            {
                Console.SetError(error);
                Directory.SetCurrentDirectory(directory);
            }
        }

        [Fact]
        public void StandInFindsNothingRegisteredAndGivesNothing()
        {
            // After Initialize, every query gives false, zero, an empty string or null rather than
            // throwing.
            using (Registration aatrix = new Registration(Setup.pathToAatrixApp))
            {
                aatrix.Initialize(Setup.pathToAatrixApp, Setup.VENDOR_CODE);
                Assert.False(aatrix.HasUserRegistered());
                Assert.False(aatrix.HasValidRegCode(Ein));
                Assert.False(aatrix.IsCategoryRegistered(Ein, Setup.VENDOR_CODE, CategoryEnum.W2, "", 2026, 12));
                Assert.False(aatrix.IsPrintFilingOption(Ein, Setup.VENDOR_CODE, 2026, 12));
                Assert.False(aatrix.IsEfileFilingOption(Ein, Setup.VENDOR_CODE, 2026, 12));
                Assert.Equal(0, aatrix.GetRegCodeInfo("CODE", Ein, Setup.VENDOR_CODE).Year);
                Assert.Equal("", aatrix.GetFirstRegCode());
                Assert.Equal("", aatrix.GetNextRegCode());
                Assert.Equal("", aatrix.GetMasterEin());
                Assert.Equal("", aatrix.GetCategoryName(CategoryEnum.Federal));
                Assert.Equal("", aatrix.GetRegCatStates(Ein, Setup.VENDOR_CODE, 256));
                Assert.Null(aatrix.ConvertRegCode("OLD", Ein, Setup.VENDOR_CODE));
                int year, month;
                aatrix.GetVirtualDate(out year, out month);
                Assert.Equal(0, year + month);
            }
        }

        [Fact]
        public void StandInRefusesEveryChangeWithItsReason()
        {
            using (Registration aatrix = new Registration(Setup.pathToAatrixApp))
            {
                UserInfo user = new UserInfo { Ein = Ein, CompanyName = "Northwind Traders" };
                // Each refused change puts the library call in parentheses, then what failed, then
                // the shared reason. RegisterUserEx is checked only by its ending.
                Assert.Equal("Aatrix Registration (AddRegCode) - Registration codes cannot be added: " + Refused,
                             Assert.Throws<AatrixRegException>(() => aatrix.AddRegCode("CODE")).Message);
                Assert.Equal("Aatrix Registration (RegisterUser) - The company cannot be registered: " + Refused,
                             Assert.Throws<AatrixRegException>(() => aatrix.RegisterUser(user)).Message);
                Assert.EndsWith("The company cannot be registered: " + Refused,
                                Assert.Throws<AatrixRegException>(() => aatrix.RegisterUserEx(user, new UserRegCode { Year = 2026, Month = 12 })).Message);
                Assert.Equal("Aatrix Registration (SetMasterEIN) - The master EIN cannot be set: " + Refused,
                             Assert.Throws<AatrixRegException>(() => aatrix.SetMasterEin(Ein)).Message);
                // Removing codes and setting the virtual date end with their own failure text
                // instead of the shared reason.
                Assert.EndsWith("Unable to remove registration code CODE", Assert.Throws<AatrixRegException>(() => aatrix.RemoveRegCode("CODE")).Message);
                Assert.EndsWith("Unable to remove all registration codes", Assert.Throws<AatrixRegException>(() => aatrix.RemoveAllRegistrationCodes()).Message);
                Assert.EndsWith("Unable to set the date", Assert.Throws<AatrixRegException>(() => aatrix.SetVirtualDate(2026, 12)).Message);
            }
        }

        [Fact]
        public void LoadingNeedsTheRegistrationLibraryAndDisposePutsTheWorkingDirectoryBack()
        {
            string directory = Directory.GetCurrentDirectory();
            using (TempFolder empty = new TempFolder())
            {
                // A folder without the library fails in the constructor and leaves the working
                // directory unchanged.
                Assert.EndsWith("Could not load registration dll", Assert.Throws<AatrixRegException>(() => new Registration(empty.Path)).Message);
                Assert.Equal(directory, Directory.GetCurrentDirectory());
            }

            // A successful load moves the working directory, and only Dispose moves it back.
            Registration aatrix = new Registration(Setup.pathToAatrixApp);
            Assert.NotEqual(directory, Directory.GetCurrentDirectory());
            aatrix.Dispose();
            Assert.Equal(directory, Directory.GetCurrentDirectory());

            // Without a folder the library is the one in the working directory.
            Directory.SetCurrentDirectory(Setup.pathToAatrixApp);
            try
            {
                // Dispose restores the directory that was current at construction, which is the
                // install folder here. The finally block therefore returns to the directory the
                // test started in.
                new Registration("").Dispose();
            }
            finally
            {
                Directory.SetCurrentDirectory(directory);
            }
        }
    }
}
