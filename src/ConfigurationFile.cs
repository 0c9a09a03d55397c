/*
 * Collects settings for an Aatrix run and writes them as a [CONFIG] section of key=value lines.
 * The constructor checks the file path and the employer ID. AatrixForm, DataFile, CompanyDirectory
 * and HistoryFilter are set afterwards and are checked only when WriteConfigurationFile runs. That
 * method also turns both enums into the exact strings written.
 */
using System;
using System.IO;

namespace Sage.MINOVIO.AatrixIntegration
{
	public class ConfigurationFile
	{
		private string _configFilePath;
		private string _companyID;
		private eOperationMode _operationMode;


		public string AatrixForm { get; set; }
		public string DataFile { get; set; }
		public string CompanyDirectory { get; set; }
		/// <summary>
		/// Must hold one of the four values handled in ConvertHistoryFilterEnum, or writing throws.
		/// </summary>
		public eHistoryFilter HistoryFilter { get; set; }

		public ConfigurationFile(string configFilePath,
		                         string companyID,
		                         eOperationMode operationMode)
		{
			if (string.IsNullOrEmpty(configFilePath))
			{
				throw new ArgumentOutOfRangeException("configFilePath",
				                                      "Missing argument: configFilePath may not be null or empty.");
			}
			if (string.IsNullOrEmpty(companyID))
			{
				// The parameter name here is a display label, not the argument's name.
				throw new ArgumentOutOfRangeException("Federal Employer ID",
				                                      "The federal employer ID must be configured in the Tax Group Setup task.");
			}
			ValidateCompanyID(companyID);
			_configFilePath = configFilePath;
			_companyID = companyID;
			_operationMode = operationMode;
		}
		
		/// <summary>
		/// Returns true or throws; ValidateConfigurationFilePath runs first, so an existing file is
		/// already deleted by the time a missing form or data file throws.
		/// </summary>
		public bool WriteConfigurationFile()
		{
			ValidateConfigurationFilePath();
			ValidateAatrixForm();
			ValidateDataFile();
			string operationModeString = ConvertOperationModeEnum();
			string historyFilterString = ConvertHistoryFilterEnum();
			
			using (StreamWriter sw = new StreamWriter(_configFilePath))
			{
				sw.WriteLine("[CONFIG]");
				sw.WriteLine("Mode=" + operationModeString);
				sw.WriteLine("Form=" + AatrixForm);
				sw.WriteLine("DataFile=" + DataFile);
				sw.WriteLine("Company=" + _companyID);
				sw.WriteLine("CompanyDir=" + CompanyDirectory);
				sw.WriteLine("HistoryFilter=" + historyFilterString);
				sw.Close();
			}
			return true;
		}
		
		/// <summary>
		/// Proves the path is writable: it deletes any existing file, creates the directory if
		/// needed, then creates and deletes an empty file. Any failure becomes an IOException
		/// naming the path, without the original exception.
		/// </summary>
		private void ValidateConfigurationFilePath()
		{
			try
			{
				FileInfo fi = new FileInfo(_configFilePath);
				if (fi.Exists)
				{
					fi.Delete();
				}
				FileInfo fi2 = new FileInfo(_configFilePath);
				DirectoryInfo di = fi2.Directory;
				if (!di.Exists)
				{
					di.Create();
				}
				FileStream fileStream = fi2.Create();
				fileStream.Close();
				fi2.Delete();
			}
			catch
			{
				throw new IOException("Unable to create file " + _configFilePath + ".");
			}
		}
		
		/// <summary>
		/// Dashes are removed wherever they stand, so "12-3456789" gives "123456789"; nine digits
		/// are at most 999999999, below int.MaxValue, so the parse cannot fail by overflow.
		/// </summary>
		private void ValidateCompanyID(string companyID)
		{
			int id = 0;
			string idWithoutDashes = companyID.Replace("-", "");
			if (idWithoutDashes.Length != 9)
			{
				throw new ArgumentOutOfRangeException("Federal Employer ID",
				                                      "The federal employer ID must contain nine digits.");
			}
			bool isNumeric = int.TryParse(idWithoutDashes, out id);
			if (!isNumeric)
			{
				throw new ArgumentOutOfRangeException("Federal Employer ID",
				                                      "The federal employer ID must contain only digits.");
			}
		}
		
		/// <summary>
		/// Only Normal mode needs a form; History and Register accept an empty one.
		/// </summary>
		private void ValidateAatrixForm()
		{
			if (_operationMode == eOperationMode.Normal)
			{
				if (string.IsNullOrEmpty(AatrixForm))
				{
					throw new ArgumentOutOfRangeException("aatrixForm",
					                                      "Missing argument: aatrixForm is required when operationMode is Normal.");
				}
			}
		}
		
		private void ValidateDataFile()
		{
			if (_operationMode == eOperationMode.Normal)
			{
				if (string.IsNullOrEmpty(DataFile))
				{
					throw new ArgumentOutOfRangeException("dataFile",
					                                      "Missing argument: dataFile is required when operationMode is Normal.");
				}
			}
		}
		
		private string ConvertOperationModeEnum()
		{
			string mode = string.Empty;
			switch (_operationMode)
			{
				case eOperationMode.Normal:
					mode = "Normal";
					break;
				case eOperationMode.History:
					mode = "History";
					break;
				case eOperationMode.Register:
					mode = "Register";
					break;
				default:
					throw new ArgumentOutOfRangeException("mode", "Unrecognized eOperatingMode value.");
			}
			return mode;
		}
		
		private string ConvertHistoryFilterEnum()
		{
			string filter = string.Empty;
			switch (HistoryFilter)
			{
				case eHistoryFilter.All:
					filter = "All";
					break;
				case eHistoryFilter.Payroll:
					filter = "Payroll";
					break;
				// The member l099 is written as "1099".
				case eHistoryFilter.l099:
					filter = "1099";
					break;
				case eHistoryFilter.HR:
					filter = "HR";
					break;
				default:
					throw new ArgumentOutOfRangeException("filter", "Unrecognized eHistoryFilter value.");
			}
			return filter;
		}
	}
}
