// Stand-in for the host program's CRE session (Sage.Data.CRE): the host is not here, so the
// company data folder that its session would give comes from the SAGE_COMPANY_DATA_FOLDER setting.
using System;

namespace Sage.Data.CRE
{
    public class CRESession
    {
        public const string CompanyDataFolderSetting = "SAGE_COMPANY_DATA_FOLDER";

        /// <summary>
        /// The active company's data folder, ending in a separator as the host gives it.
        /// </summary>
        public string CompanyDataFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable(CompanyDataFolderSetting);
                if (string.IsNullOrEmpty(folder))
                {
                    throw new InvalidOperationException("No company is open: " + CompanyDataFolderSetting + " is not set.");
                }
                return folder.EndsWith("\\") || folder.EndsWith("/") ? folder : folder + "\\";
            }
        }
    }

    public static class CRESessionFactory
    {
        public static CRESession GetCRESession()
        {
            return new CRESession();
        }
    }
}
