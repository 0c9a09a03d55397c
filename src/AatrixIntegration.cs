using System;
using System.Data.SqlClient;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Sage.Data.CRE;
using Sage.MINOVIO.AatrixIntegration.Assemblers;
using Sage.MINOVIO.AatrixIntegration.Properties;
using Sage.Logging;


namespace Sage.MINOVIO.AatrixIntegration
{
    /// <summary>
    /// The main driver for all of the features associated with 1099.
    /// </summary>
    public static class Run
    {
        /// <summary>
        /// Calls to Aatrix to launch the appropriate form.
        /// </summary>
        /// <param name="companyTaxId">EIN number of the company</param>
        /// <param name="strOutputFolder">The output folder where we will store the EFILE</param>
        /// <param name="formName">The form name that we wish to launch in Aatrix</param>
        /// <param name="appName">Our Shortname taken from the registration</param>
        public static bool LaunchFormsViewer(string companyTaxId, string formName, string appName, string strGUIDFedIDFolderPath, eOperationMode mode, eHistoryFilter historyFilter)
        {

            //
            // Write the config file.  This will help us set user var's and what the operating mode is
            //
            ConfigurationFile config = new ConfigurationFile( strGUIDFedIDFolderPath + "\\" + Setup.ConfigFile, Setup.TruncateToNineDigits(companyTaxId), mode);
            // The config file sits in the GUID folder and carries the company ID cut at its ninth
            // digit. The viewer is later started with this same config path.
            config.HistoryFilter = historyFilter; //designates whether we really need to pass a filter at the  moment
            config.AatrixForm = formName;
            config.DataFile = Setup.GetOutputFullFilePath(appName, strGUIDFedIDFolderPath);
            config.CompanyDirectory = strGUIDFedIDFolderPath;
            //
            // Write the config file
            //
            if (!config.WriteConfigurationFile())
            {
                // A failed write stops here with a message and false, before the external program
                // is started.
                MessageBox.Show(Resources.ErrorUnableToCreateConfigFile, 
                                Setup.TaskTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            //
            // Launch AatrixUILocal
            //
            ProgramLauncher program = new ProgramLauncher(Setup.pathToAatrixApp, 
                                                          Setup.VENDOR_CODE);
            program.Key = Setup.Key;
       
            return program.LaunchFormsViewer(strGUIDFedIDFolderPath + "\\" + Setup.ConfigFile);
        }
      

        /// <summary>
        /// Calls Aatrix to see if a new update is available, if an update is available it will be downloaded to AatrixUpdater folder
        /// We will then update the AatrixUpdater to let it know that it is an approved install and let it apply the changes
        /// </summary>
        public static void DoUpdateIfNecessary()
        {
            ProgramLauncher program = new ProgramLauncher(Setup.pathToAatrixApp, Setup.VENDOR_CODE);

            eUpdateCheckResult updateAvailable = program.CheckForUpdates();

            // Only mandatory and optional updates prompt; any other result returns without asking.
            // No keeps the installed version. Yes and Cancel both throw AatrixErrorException with
            // an empty message so the current task stops.
            if (updateAvailable == eUpdateCheckResult.MandatoryUpdate ||
                updateAvailable == eUpdateCheckResult.OptionalUpdate)
            {
                DialogResult result = MessageBox.Show("An update is available for Aatrix.  After the update completes, please launch this task again.\n\n Would you like to update now?",
                                                      Setup.TaskTitle,
                                                      MessageBoxButtons.YesNoCancel);
                if (DialogResult.Yes == result)
                {
                    program.DoUpdate();
                    throw new AatrixErrorException(""); //this will exit the app no error will be displayed
                }
                if (DialogResult.Cancel == result)
                {
                    throw new AatrixErrorException("");
                }
            }
        }

        public static bool ValidateInternetConnection()
        {
            // Returns false only when the lookup fails and the user answers Yes, so the caller can
            // go on without the update check. Answering No throws instead.
            bool success = false;

            // Only a DNS lookup of the host is made and no HTTP request is sent, so a host that
            // resolves counts as connected even if its site does not answer.
            try
            {
                // Issue a command to get some information regarding an Aatrix site. This
                // will throw an exception if unable to connect to Aatrix site..
                System.Net.Dns.GetHostEntry("www.aatrix.com");
                success = true;
            }
            catch (Exception)
            {
                if(System.Windows.Forms.DialogResult.No == System.Windows.Forms.MessageBox.Show(Resources.IDS_AATRIX_UNAVAILABLE,
                                                         "eFile Connectivity",
                                                         System.Windows.Forms.MessageBoxButtons.YesNo,
                                                         System.Windows.Forms.MessageBoxIcon.Question))
                {
                    throw new AatrixErrorException("http://www.aatrix.com is not accessible.");
                }   
            }

            return success;
        }

        
    };

    /// <summary>
    /// Contains Setup, Config's, Registration
    /// </summary>
    public static class Setup
    {

        /// <summary>
        /// This is appended directly to the Program Files folder, so it starts with a backslash.
        /// </summary>
        private const string _relativePathToAatrixApp = @"\Aatrix Software\Aatrix Forms\MINOVIO";
        private static string _pathToAatrixApp = string.Empty;
        public const string FormsFolderName            = "Aatrix Forms";
        public const string CONFIG_INI_COMPANY_KEY     = "Company=";
        public const string VENDOR_CODE                = "YOUR_VENDOR_CODE";
        public const string ConfigFile                 = "config.ini";
        private const string _outputFileExtension      = ".aef";
        /// <summary>
        /// Starts empty and is used as the caption of dialogs and the form title, so it should be
        /// set before any form is built.
        /// </summary>
        public static string TaskTitle = "";
        private static AatrixFormsReader _formReader;

        public static void UpdateAatrixIfNecessary()
        {
            // The update check runs only when the host resolves.
            if (Run.ValidateInternetConnection())
            {
                Run.DoUpdateIfNecessary();
            }
        }

        /// <summary>
        /// Registers installation with Aatrix 
        /// </summary>
        /// <param name="companyTaxId">EIN number of the company</param>
        /// <param name="companyName">The name of the company (UserInfo.CompanyName)</param>
        /// <returns></returns>
        public static bool RegisterAatrix(string companyTaxId, string companyName, string strGuidFedIDFolder)
        {
            bool success = false;

            // Registration uses the ID cut at its ninth digit, matching the ID written into config
            // files.
            string sSafeTaxId = TruncateToNineDigits(companyTaxId);
            try
            {
                Registration Aatrix = new Registration(pathToAatrixApp);

                // Initialize the Aatrix object
                Aatrix.Initialize(pathToAatrixApp, VENDOR_CODE);

                // Uses the same year and month as regInfo below; keep the two in step.
                bool isRegistered   = Aatrix.IsCategoryRegistered(sSafeTaxId, VENDOR_CODE, CategoryEnum.HR, "", 2017, 12);

                // Registration and folder creation happen only when the category is unregistered
                // or the stored code is invalid; otherwise nothing changes on disk.
                if ((isRegistered == false) || (Aatrix.HasValidRegCode(sSafeTaxId) == false))
                {
                    UserInfo userInfo = new UserInfo();
                    userInfo.CompanyName        = companyName;
                    userInfo.Ein                = sSafeTaxId;
                    userInfo.CustomerIdentifier = null;


                    UserRegCode regInfo = new UserRegCode();
                    regInfo.Month            = 12;
                    regInfo.Year             = 2017;
                    regInfo.State1           = '\x0000';
                    regInfo.State2           = '\x0000';
                    regInfo.State3           = '\x0000';
                    regInfo.CompanyTier      = CompanyTierEnum.Unlimited;
                    regInfo.EmployeeTier     = EmployeeTierEnum.Unlimited;
                    regInfo.FileOptEfile     = 1;
                    regInfo.FileOptPrint     = 1;
                    regInfo.PlainPaper       = 1;
                    regInfo.CatFederal       = 1;
                    regInfo.CatState         = 1;
                    regInfo.CatW2            = 1;
                    regInfo.Cat1099          = 1;
                    regInfo.CatHumanResources = 1;

                    // Requests unlimited tiers and every category and filing option.
                    Aatrix.RegisterUserEx(userInfo, regInfo);

                    // The company folder is created only together with a new registration.
                    CreateAatrixFolder(strGuidFedIDFolder);

                }

                Aatrix.Dispose();

                // Any exception is shown, logged and turned into false, so callers learn the
                // outcome only from the return value.
                success = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error Registering Aatrix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.WriteLogMessage("We are unable to register Aatrix - " + e.Message, Sage.Logging.LogSeverity.Error, "Aatrix Tasks");
            }
            return success;
        }

        public static void CreateAatrixFolder(string strGuidFedIDFolder)
        {
            // An existing folder is left alone, so calling this again for the same folder does
            // nothing.
            if(!Directory.Exists(strGuidFedIDFolder))
            {
                Directory.CreateDirectory(strGuidFedIDFolder);    
            }
        }

 
        public static AatrixFormsReader FormReader
        {
            get
            {
                // Loaded once and kept for the life of the process; later changes to forms.txt are
                // not seen.
                if (_formReader == null)
                {
                    _formReader = new AatrixFormsReader();
                    _formReader.ReadForms(pathToAatrixApp + "\\forms.txt");
                }

                return _formReader;
            }
        }

        /// <summary>
        /// Return the path to the Aatrix App. If the path is not found
        /// in look up and throw an exception
        /// </summary>
        public static string pathToAatrixApp
        {
            get
            {
                // Program Files is preferred over Program Files (x86). A found path is cached;
                // when neither exists, nothing is cached and every access searches again and
                // throws.
                if (string.IsNullOrEmpty(_pathToAatrixApp))
                {
                    // Search pf and pf(x86) folders for existence of Aatrix app path
                    string sPF = Environment.GetEnvironmentVariable("ProgramFiles");
                    // This variable is absent on 32-bit Windows, hence the null check below.
                    string sWow6432 = Environment.GetEnvironmentVariable("ProgramFiles(x86)");

                    if(Directory.Exists(sPF + _relativePathToAatrixApp))
                    {
                        _pathToAatrixApp = sPF + _relativePathToAatrixApp;
                    }
                    else if(sWow6432 != null && Directory.Exists(sWow6432 + _relativePathToAatrixApp))
                    {
                        _pathToAatrixApp = sWow6432 + _relativePathToAatrixApp;
                    }

                    if (string.IsNullOrEmpty(_pathToAatrixApp))
                    {
                        throw new AatrixErrorException(Resources.AatrixNotInstalled);
                    }
                }

                return _pathToAatrixApp;
            }
        }
  

        /// <summary>
        /// This returns the folder structure we will use to for Aatrix to handle history.  This folder will allow the customer
        /// to back-up there 1120 history and save it.  The logic in the directory structure is subject to change.
        /// </summary>
        /// <param name="appName">Typically the name of the.exe</param>
        /// <param name="applicationOrFormBeingProcessed">The current form being processed</param>
        /// <returns>Typically 'SageTaxDataFolder\Aatrix Forms\appName\WYS2'</returns>
        private static string GetFormDataFolderOutputDirectory(string appName, string applicationOrFormBeingProcessed)
        {
            // No separator is inserted, so DataFolderPath must end with a backslash: "C:\Data\"
            // with form "W2" gives "C:\Data\Aatrix Forms\W2". A null or empty form returns the
            // base folder.
            string outputDirectory = DataFolderPath + FormsFolderName;

            if (null != applicationOrFormBeingProcessed && applicationOrFormBeingProcessed.Length > 0)
                outputDirectory += "\\" + applicationOrFormBeingProcessed;

            return outputDirectory;
        }

        /// <summary>
        /// This will return where we store, generate, and read the files we generate each specific fedid
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="applicationOrFormBeingProcessed"></param>
        /// <param name="CompanyFedID">WITH dash or without WE TRUNCATE TO GET NUMBER BEFORE CHAR</param>
        /// <returns>Returns the generated GUID folder for generating the Form</returns>
        public static string GetOutputFileGUIDFedIDDirectory(string appName, string applicationOrFormBeingProcessed, string CompanyFedID)
        {
             
            string outputDirectory = GetFormDataFolderOutputDirectory(appName, applicationOrFormBeingProcessed);

            System.Collections.Generic.Dictionary<string, string> savedFedIDs = GetSavedFedIDs(appName, applicationOrFormBeingProcessed, CompanyFedID);

            // The lookup key is the ID without dashes, cut at its ninth digit; for example,
            // "12-3456789" becomes "123456789".
            string fedIDWithoutDashes = CompanyFedID.Replace("-", "");
            fedIDWithoutDashes = TruncateToNineDigits(fedIDWithoutDashes);

            
            // use the saved folder path if we already have one else create new upon request
            if (savedFedIDs.Count != 0 && savedFedIDs.ContainsKey(fedIDWithoutDashes) == true)
            {  
                // Reuses the folder whose config already names this ID, so each company keeps one
                // history folder.
                outputDirectory =  savedFedIDs[fedIDWithoutDashes];
            }
            else
            {
                // A new company gets a fresh GUID folder plus a History-mode config whose Company=
                // line lets later lookups find it again.
                outputDirectory = outputDirectory + @"\" + System.Guid.NewGuid().ToString();

                ConfigurationFile config = new ConfigurationFile(  outputDirectory + "\\" + ConfigFile, 
                                                                   TruncateToNineDigits(CompanyFedID), 
                                                                   eOperationMode.History);

                config.DataFile         = GetOutputFullFilePath(appName, outputDirectory);
                config.CompanyDirectory = outputDirectory;

                // Write the config file
                config.WriteConfigurationFile();
            }

            return outputDirectory;
        }


        /// <summary>
        /// This will return the file path for the aef file we generate / read
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="strOutputFolder"></param>
        /// <returns></returns>
        public static string GetOutputFullFilePath(string appName, string strOutputFolder)
        {
            // Example: folder "C:\F\x" and appName "App" give "C:\F\x\App.aef".
            string strOutputFilePath = strOutputFolder  + "\\" + appName + _outputFileExtension;

            return strOutputFilePath;
        }

        public static string Key
        {
            get
            {
                return "YOUR_AATRIX_KEY";
            }
        }

        /// <summary>
        /// Returns a list of fedIDs that we have form history for appName
        /// </summary>
        /// <param name="company"></param>
        /// <returns>Returns a Dictionary (key, that is truncated from dashes, value -folderpath) </returns>
        public static System.Collections.Generic.Dictionary<string, string> GetFedIDHistoryList(string appName, string applicationOrFormBeingProcessed)
        {

            // An empty ID returns every folder whose Drafts or Histories holds a file other than
            // .aef, keyed by the ID as written in its config.
            return GetSavedFedIDs(appName, applicationOrFormBeingProcessed, "");
        }

        /// <summary>
        /// This function gets the saved company fedIDs, but if given a specific fedID will return the folder path of this FedID;
        /// if empty string passed in for fedID then the function returns all folder paths found in the forms output directory
        /// </summary>
        /// <param name="company"></param>
        /// <returns>Returns a Dictionary (key, that is truncated from dashes, value -folderpath) </returns>
        private static System.Collections.Generic.Dictionary<string, string> GetSavedFedIDs(string appName, string applicationOrFormBeingProcessed, string fedIDtoMatch)
        {   
            // With an ID to match, files are not required, the scan stops at the first folder
            // whose config matches, and the key has its dashes removed. Without an ID, dashes stay
            // in the key. Any exception ends the scan and returns what was collected so far,
            // including a duplicate key when two folders name the same ID.
            string strOutputDirectory = GetFormDataFolderOutputDirectory(appName, applicationOrFormBeingProcessed);
            
            System.Collections.Generic.Dictionary<string, string> savedFedIDs = new System.Collections.Generic.Dictionary<string, string>();

            try
            {
                if (Directory.Exists(strOutputDirectory))
                {
                    String[] paths = Directory.GetDirectories(strOutputDirectory);

                    if (paths.Length >= 1)
                    {        
                        bool foundIt = false;
                        foreach (string path in paths)
                        {
                            // check "Drafts" and "Histories" (caution: if Aatrix changes those values names, this will break)
                            bool filesInDirectory = false;
                            string strDraftPath    = path + "\\Drafts";
                            string strHistoryPath  = path + "\\Histories";
                         
                            if (Directory.Exists(strDraftPath) == true)
                            {
                                 string[] fileArray = Directory.GetFiles(strDraftPath);
                                 // A folder counts only when it holds at least one file that is
                                 // not .aef.
                                 ArrayList cleanFileList = RemoveAEFFromFileList(fileArray);
                                
                                 // we should only have 1 file to .aef file in this folder..
                                 filesInDirectory = cleanFileList.Count >= 1;
                            }

                            // don't forget to check histories
                            if (filesInDirectory == false && Directory.Exists(strHistoryPath) == true)
                            {
                                 string[] fileArray = Directory.GetFiles(strHistoryPath);
                                 ArrayList cleanFileList = RemoveAEFFromFileList(fileArray);
                                
                                 // we should only have 1 file to .aef file in this folder..
                                 filesInDirectory = cleanFileList.Count >= 1;
                            }


                            // make sure we have files there..
                            if (fedIDtoMatch.Length > 0 || filesInDirectory == true)
                            {
                                string configFilePath = path + "\\" + ConfigFile;

                                if (System.IO.File.Exists(configFilePath))
                                {
                                    System.IO.TextReader reader = new System.IO.StreamReader(configFilePath);
                                    bool foundKey = false;
                                    string aLine;
                                    // Only the first Company= line is used; later lines are not
                                    // read.
                                    while ((aLine = reader.ReadLine()) != null && foundKey == false )
                                    {
                                        aLine = aLine.Trim();

                                        string foundFedID = "";

                                        if (aLine != "" && (aLine.StartsWith(CONFIG_INI_COMPANY_KEY) == true))
                                        {
                                            foundKey = true;

                                            // The line starts with the key, so removing it leaves
                                            // the value: "Company=12-3456789" gives "12-3456789".
                                            int tagStart = aLine.LastIndexOf(CONFIG_INI_COMPANY_KEY);
                                            foundFedID = aLine.Remove(tagStart, CONFIG_INI_COMPANY_KEY.Length);

                                            foundIt = fedIDtoMatch.Length > 0 && FedIDsMatch(fedIDtoMatch, foundFedID);

                                            if ( (foundIt == true) || (fedIDtoMatch.Length == 0) )
                                            {
                                                // take out the dashes to make searching simpler
                                                if (foundIt)
                                                    foundFedID = foundFedID.Replace("-", "");

                                                // load them...
                                                savedFedIDs.Add(foundFedID, path);
                                            }
                                        }
                                    }
                                    reader.Close();
                                }
                            }
                            // Stops scanning folders after the first match, so only one folder is
                            // returned for a given ID.
                            if (foundIt == true)
                                break;
                        }
                    }
                }
            }
            catch
            {
                // ignore..we will return an empty list..
            }

            return savedFedIDs;
        }


        /// <summary>
        /// Removes .aef files from a directory's file list..
        /// </summary>
        /// <param name="fileList"></param>
        /// <returns>Returns a list of .cat's found in that folder, we should have none if we have a valid .aef</returns>
        private static System.Collections.ArrayList RemoveAEFFromFileList(string[] fileList)
        {
            // The extension comparison ignores case, so ".AEF" is dropped too; every other file is
            // kept.
            System.Collections.ArrayList cleanFileList = new ArrayList();
            foreach (string file in fileList)
            {
                System.IO.FileInfo info    = new FileInfo(file);
                string             strExt  = info.Extension;

                // Ignore .aef's since this is what we want to do, not have one..
                if (string.Compare(strExt, _outputFileExtension, true) != 0)
                {
                    cleanFileList.Add(file);
                }
            }

            return cleanFileList;
        }

        /// <summary>
        /// Try to match passed in fedids..exact match is not necessary
        /// </summary>
        /// <param name="fedID1"></param>
        /// <param name="fedID2"></param>
        /// <returns>true they equal or false if they don't</returns>
        private static bool FedIDsMatch(string fedID1, string fedID2)
        {
            // Dashes are dropped and both IDs cut at the ninth digit before a case-insensitive
            // compare. So "12-3456789" matches "123456789", and "123456789X" matches "123456789".
            string fedm1 = fedID1.Replace("-", "");
            string fedm2 = fedID2.Replace("-", "");

            fedm1 = TruncateToNineDigits(fedm1);
            fedm2 = TruncateToNineDigits(fedm2);

            bool fedsMatch = 0 == string.Compare(fedm1, fedm2, true);
            return fedsMatch;
        }


        /// <summary>
        /// We have logic that returns the active company data folder, using our environment vars..
        /// </summary>
        public static string DataFolderPath
        {
            get 
            {
                // Any failure to reach the session becomes AatrixErrorException with a resource
                // message; the original exception is not kept.
                try
                {
                    return Sage.Data.CRE.CRESessionFactory.GetCRESession().CompanyDataFolder;
                }
                catch 
                {
                    throw new AatrixErrorException(Resources.ErrorCompanyDataFolder);
                }   
            }
        }


        /// <summary>
        /// A class that sets the mouse pointer to an Hour Glass while this class is around.
        /// When the class is disposed it will put the Mouse pointer back to an arrow
        /// Used to reset a busy cursor
        /// </summary>
        public class WaitCursor : IDisposable
        {
            /// <summary>
            /// Meant for a using block. Dispose sets the arrow cursor, not whatever cursor was
            /// showing before.
            /// </summary>
            public WaitCursor()
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            public void Dispose()
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Copies characters up to and including the ninth ASCII digit, keeping any dashes or
        /// letters before it: "12-3456789-01" gives "12-3456789". With fewer than nine digits the
        /// whole string comes back; a null argument throws.
        /// </summary>
        public static string TruncateToNineDigits(string ein)
        {
            string truncated = "";
            int    digits    = 0;


            for (int i = 0; i < ein.Length; i++)
            {
                truncated += ein[i];

                // 0x30 to 0x39 are '0' to '9', so only ASCII digits count, unlike Char.IsDigit.
                if (ein[i] >= 0x30 && ein[i] <= 0x39)
                {
                    digits++;
                }

                if (digits >= 9)
                    break;
            }
            return truncated;
        }

        /// <summary>
        /// Keeps ASCII digits and dashes, plus ASCII letters when foreign is set: "12 345.6789"
        /// gives "123456789", and "AB-12" gives "-12" unless foreign.
        /// </summary>
        public static string RemoveBadChars(string ein, bool foreign)
        {
            string truncated = "";
            bool   goodChar  = false;
            foreach (char c in ein)
            {
                goodChar = false;

                // && binds tighter than ||, so this reads as an ASCII digit or a dash.
                if (c >= 0x30 && c <= 0x39 || c == '-')
                {
                    goodChar = true;
                }
                else if (foreign && (c >= 'A' && c <= 'Z' || c >= 'a' && c <= 'z'))
                {
                    goodChar = true;
                }

                if (goodChar == true)
                {
                    truncated += c;
                }
            }

            return truncated;
        }

        /// <summary>
        /// Doubles each single quote, so "O'Brien" becomes "O''Brien"; nothing else changes.
        /// </summary>
        public static string MakeStringSafeForSQL(string inputString)
        {
            string outputString="";
            foreach (char c in inputString)
            {
                if (c == '\'')
                {
                    outputString += "''";
                }
                else
                {
                    outputString += c;
                }
            }

            return outputString;
        }

    };

    public static class Log
    {
        public static void WriteLogMessage(string message, Sage.Logging.LogSeverity sev, string task)
        {
            // Every exception is swallowed, so writing a log entry never raises to the caller.
            try
            {

                LogEntry entry = new LogEntry();

                entry.LogType  = LogType.Standard;
                entry.Severity = sev;
                entry.Task     = task;
                entry.Message  = message;
                entry.Create();
            }
            catch (Exception)
            {
                // ignore
            }
            
        }
    };


    /// <summary>
    /// Serializable plus the protected constructor let the exception cross serialization
    /// boundaries.
    /// </summary>
    [global::System.Serializable]
    public class AatrixErrorException : Exception
    {
        public AatrixErrorException() { }
        public AatrixErrorException(string message) : base(message) { }
        public AatrixErrorException(string message, System.Exception inner) : base(message, inner) { }
        protected AatrixErrorException(
            global::System.Runtime.Serialization.SerializationInfo info,
            global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }

    [global::System.Serializable]
    public class AatrixLogOnlyException : Exception
    {
        public AatrixLogOnlyException() { }
        public AatrixLogOnlyException(string message) : base(message) { }
        public AatrixLogOnlyException(string message, System.Exception inner) : base(message, inner) { }
        protected AatrixLogOnlyException(
            global::System.Runtime.Serialization.SerializationInfo info,
            global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
    


#region Aatrix Logic (Assemblers)

    namespace Assemblers
    {
        /// <summary>
        /// Provides a StringBuilder that can be used to create a record in the data file. The fields of the record 
        /// are added in the order that the record definition file defines; therefore it is important that the 
        /// user of this class refer to the record definition file for the format of the record.
        /// </summary>
        public class CJIMap : AssemblerMap
        {
            /// <summary>
            /// The field key is the enum member's name as text, so enum names must stay identical
            /// to the record definition names.
            /// </summary>
            public void SetData(eCJI fieldName, string value)
            {
                base.SetData(fieldName.ToString(), value);
            }
        }

        /// <summary>
        /// Provides a class that contains the definition of the record as defined in the record 
        /// definition file. This class shouldbe used as a helper to the CJIMap class. It is only used 
        /// to access the names of the fields as defined in the record definition file.
        /// </summary>
        internal class CJI
        {
            internal static string[] Definition()
            {
                // The first entry is the record type, and the rest follow the record definition
                // file's order, so entries must not be reordered.
                return new string[] {
                    "CJI",
                    "JobId",
                    "Subcontractor",
                    "ProjectName",
                    "ProjectNumber",
                    "Location"
                };
            }
        }

        /// <summary>
        /// Provides a StringBuilder that can be used to create a record in the data file. The fields of the record 
        /// are added in the order that the record definition file defines; therefore it is important that the 
        /// user of this class refer to the record definition file for the format of the record.
        /// </summary>
        public class EJWMap : AssemblerMap
        {
            public void SetData(eEJW fieldName, string value)
            {
                base.SetData(fieldName.ToString(), value);
            }
        }

        /// <summary>
        /// Provides a class that contains the definition of the record as defined in the record 
        /// definition file. This class shouldbe used as a helper to the EJWMap class. It is only used 
        /// to access the names of the fields as defined in the record definition file.
        /// </summary>
        internal class EJW
        {
            internal static string[] Definition()
            {
                return new string[] {
                    "EJW",
                    "JobID",
                    "WeekEndDate",
                    "WorkClassification",
                    "JobGross",
                    "TotalGross",
                    "FICA",
                    "FWH",
                    "SWH",
                    "SUI",
                    "SDI",
                    "Other",
                    "Net",
                    "RegularHourlyRate",
                    "CashFringeHourlyRate",
                    "RegularHours1",
                    "RegularHours2",
                    "RegularHours3",
                    "RegularHours4",
                    "RegularHours5",
                    "RegularHours6",
                    "RegularHours7",
                    "OvertimeHourlyRate",
                    "OvertimeHours1",
                    "OvertimeHours2",
                    "OvertimeHours3",
                    "OvertimeHours4",
                    "OvertimeHours5",
                    "OvertimeHours6",
                    "OvertimeHours7"
                };
            }
        }

        /// <summary>
        /// Provides a StringBuilder that can be used to create a record in the data file. The fields of the record 
        /// are added in the order that the record definition file defines; therefore it is important that the 
        /// user of this class refer to the record definition file for the format of the record.
        /// </summary>
        public class ELIMap : AssemblerMap
        {
            public void SetData(eELI fieldName, string value)
            {
                base.SetData(fieldName.ToString(), value);
            }
        }

        /// <summary>
        /// Provides a class that contains the definition of the record as defined in the record 
        /// definition file. This class shouldbe used as a helper to the ELIMap class. It is only used 
        /// to access the names of the fields as defined in the record definition file.
        /// </summary>
        internal class ELI
        {
            internal static string[] Definition()
            {
                return new string[] {
                    "ELI",
                    "State",
                    "CheckDate",
                    "PIM_ID",
                    "TotalWagesAndTips",
                    "TaxableWagesAndTips",
                    "Tips",
                    "Amount",
                    "Hours",
                    "Days",
                    "Weeks",
                    "PayPeriodStart",
                    "PayPeriodEnd"
                };
            }
        }

        /// <summary>
        /// Provides a StringBuilder that can be used to create a record in the data file. The fields of the record 
        /// are added in the order that the record definition file defines; therefore it is important that the 
        /// user of this class refer to the record definition file for the format of the record.
        /// </summary>
        public class FFDMap : AssemblerMap
        {
            public void SetData(eFFD fieldName, string value)
            {
                base.SetData(fieldName.ToString(), value);
            }
        }

        /// <summary>
        /// Provides a class that contains the definition of the record as defined in the record 
        /// definition file. This class shouldbe used as a helper to the FFDMap class. It is only used 
        /// to access the names of the fields as defined in the record definition file.
        /// </summary>
        internal class FFD
        {
            internal static string[] Definition()
            {
                return new string[] {
                    "FFD",
                    "FormName",
                    "FieldName",
                    "ItemNumber",
                    "FieldValue",
                    "State"
                };
            }
        }

        /// <summary>
        /// Provides a StringBuilder that can be used to create a record in the data file. The fields of the record 
        /// are added in the order that the record definition file defines; therefore it is important that the 
        /// user of this class refer to the record definition file for the format of the record.
        /// </summary>
        public class GTOMap : AssemblerMap
        {
            public void SetData(eGTO fieldName, string value)
            {
                base.SetData(fieldName.ToString(), value);
            }
        }

        /// <summary>
        /// Provides a class that contains the definition of the record as defined in the record 
        /// definition file. This class shouldbe used as a helper to the GTOMap class. It is only used 
        /// to access the names of the fields as defined in the record definition file.
        /// </summary>
        internal class GTO
        {
            internal static string[] Definition()
            {
                // "Unused" appears several times because each entry holds a position; removing one
                // would shift every later field.
                return new string[] {
                    "GTO",
                    "Unused",
                    "CheckDate",
                    "GrossPay",
                    "NetPay",
                    "Unused",
                    "SSWages",
                    "SSLiability",
                    "MedicareWages",
                    "MedicareLiability",
                    "FedWages",
                    "FedWithholdingLiability",
                    "TaxableFUTAWages",
                    "FUTALiability",
                    "Unused",
                    "Unused",
                    "Unused",
                    "Unused",
                    "EIC",
                    "SSTips",
                    "TotalFUTAWages",
                    "PayPeriodStart",
                    "PayPeriodEnd",
                    "Unused",
                    "Unused",
                    "Unused",
                    "NineFortyDeposit",
                    "NineFortyOneDeposit",
                    "NineFortyThreeDeposit",
                    "NineFortyFiveDeposit"
                };
            }
        }

        /// <summary>
        /// Provides a StringBuilder that can be used to create a record in the data file. The fields of the record 
        /// are added in the order that the record definition file defines; therefore it is important that the 
        /// user of this class refer to the record definition file for the format of the record.
        /// </summary>
        public class ROEMap : AssemblerMap
        {
            public void SetData(eROE fieldName, string value)
            {
                base.SetData(fieldName.ToString(), value);
            }
        }

        /// <summary>
        /// Provides a class that contains the definition of the record as defined in the record 
        /// definition file. This class shouldbe used as a helper to the ROEMap class. It is only used 
        /// to access the names of the fields as defined in the record definition file.
        /// </summary>
        internal class ROE
        {
            internal static string[] Definition()
            {
                return new string[] {
                    "ROE",
                    "SerialNumber",
                    "OriginalSerialNumber",
                    "EmployeeID",
                    "PayPeriodType",
                    "FirstDateWorked",
                    "LastPaidDate",
                    "LastPayPeriodDate",
                    "Occupation",
                    "ExpectedRecallDate",
                    "ExpectedRecallCode",
                    "TotalInsurableHours",
                    "TotalInsurableEarnings",
                    "InsurableEarnings1",
                    "InsurableEarnings2",
                    "InsurableEarnings3",
                    "InsurableEarnings4",
                    "InsurableEarnings5",
                    "InsurableEarnings6",
                    "InsurableEarnings7",
                    "InsurableEarnings8",
                    "InsurableEarnings9",
                    "InsurableEarnings10",
                    "InsurableEarnings11",
                    "InsurableEarnings12",
                    "InsurableEarnings13",
                    "InsurableEarnings14",
                    "InsurableEarnings15",
                    "InsurableEarnings16",
                    "InsurableEarnings17",
                    "InsurableEarnings18",
                    "InsurableEarnings19",
                    "InsurableEarnings20",
                    "InsurableEarnings21",
                    "InsurableEarnings22",
                    "InsurableEarnings23",
                    "InsurableEarnings24",
                    "InsurableEarnings25",
                    "InsurableEarnings26",
                    "InsurableEarnings27",
                    "InsurableEarnings28",
                    "InsurableEarnings29",
                    "InsurableEarnings30",
                    "InsurableEarnings31",
                    "InsurableEarnings32",
                    "InsurableEarnings33",
                    "InsurableEarnings34",
                    "InsurableEarnings35",
                    "InsurableEarnings36",
                    "InsurableEarnings37",
                    "InsurableEarnings38",
                    "InsurableEarnings39",
                    "InsurableEarnings40",
                    "InsurableEarnings41",
                    "InsurableEarnings42",
                    "InsurableEarnings43",
                    "InsurableEarnings44",
                    "InsurableEarnings45",
                    "InsurableEarnings46",
                    "InsurableEarnings47",
                    "InsurableEarnings48",
                    "InsurableEarnings49",
                    "InsurableEarnings50",
                    "InsurableEarnings51",
                    "InsurableEarnings52",
                    "InsurableEarnings53",
                    "ROEReason",
                    "ROEReasonComment",
                    "ROEContact",
                    "ROEContactPhone",
                    "VacationPayAmount",
                    "VacationPayDescription",
                    "HolidayPay1",
                    "HolidayPayDate1",
                    "HolidayPay2",
                    "HolidayPayDate2",
                    "HolidayPay3",
                    "HolidayPayDate3",
                    "OtherMonies1",
                    "OtherMoniesCode1",
                    "OtherMonies2",
                    "OtherMoniesCode2",
                    "OtherMonies3",
                    "OtherMoniesCode3",
                    "Comments",
                    "SickLeaveReceived",
                    "SickLeaveDate",
                    "SickLeavePeriodType",
                    "GroupWageLossPayment",
                    "GroupWageLossPaymentDate",
                    "GroupWageLossPeriodType",
                    "MPCPayment",
                    "MPCPaymentDate",
                    "MPCPaymentPeriodType",
                    "Language",
                    "IssuerPhone",
                    "Certifier",
                    "CertificationDate"
                };
            }
        }

    }
#endregion

}
