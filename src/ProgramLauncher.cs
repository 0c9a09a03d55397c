/*
 * Starts AatrixForms.exe from the configured folder, passing the vendor code on each command line.
 * LaunchFormsViewer opens it on a configuration file and returns at once, and CheckForUpdates runs
 * it in check mode and waits for its exit code. DoUpdate starts the update without waiting. Each
 * method first confirms that the executable exists.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace Sage.MINOVIO.AatrixIntegration
{
	public class ProgramLauncher
	{
		private string _aatrixLocation = null;
		private string _vendorCode = null;
		/// <summary>
		/// This flag is static, so only one update check at a time is allowed across all instances.
		/// </summary>
		private static bool checkingForUpdates = false;
		
		public string Key { get; set; }
		
		public ProgramLauncher(string aatrixLocation, string vendorCode)
		{
			if (string.IsNullOrEmpty(aatrixLocation))
			{
				throw new ArgumentOutOfRangeException("aatrixLocation", "Missing argument: aatrixLocation may not be null or empty.");
			}
			if (string.IsNullOrEmpty(vendorCode))
			{
				throw new ArgumentOutOfRangeException("vendorCode", "Missing argument: vendorCode may not be null or empty.");
			}
			_aatrixLocation = aatrixLocation;
			_vendorCode = vendorCode;
		}
		
		public bool LaunchFormsViewer(string configurationFile)
		{
			if (string.IsNullOrEmpty(configurationFile))
			{
				throw new ArgumentOutOfRangeException("configurationFile", "Missing argument: configurationFile may not be null or empty.");
			}

			string formsViewer = Path.Combine(_aatrixLocation, "AatrixForms.exe");
			ValidateExecutablePath(formsViewer);
			
			StringBuilder parameters = new StringBuilder();
			parameters.Append("/v " + _vendorCode + " ");
			// For vendor code "X" and file "my cfg.txt" the arguments are /v X /cfg "my cfg.txt",
			// then /key and Key when set; the quotes keep a path with spaces as one argument.
			parameters.Append("/cfg \"" + configurationFile + "\" ");
			if (!string.IsNullOrEmpty(Key))
			{
				parameters.Append("/key " + Key);
			}
			Process p = new Process();
			p.StartInfo.FileName = formsViewer;
			p.StartInfo.Arguments = parameters.ToString();
			return p.Start();
		}
		
		public eUpdateCheckResult CheckForUpdates()
		{
			// The wait loop below pumps UI messages, so a click can re-enter this method; the flag
			// makes such a call throw instead of starting a second process.
			if (checkingForUpdates)
			{
				throw new AatrixErrorException("");
			}
			eUpdateCheckResult retValue = eUpdateCheckResult.Failure;
			checkingForUpdates = true;
			try
			{
				string formsViewer = Path.Combine(_aatrixLocation, "AatrixForms.exe");
				ValidateExecutablePath(formsViewer);
				
				StringBuilder parameters = new StringBuilder();
				parameters.Append("/v " + _vendorCode + " ");
				parameters.Append("/update check");
				Process p = new Process();
				p.StartInfo.UseShellExecute = false;
				p.StartInfo.FileName = formsViewer; 
				p.StartInfo.Arguments = parameters.ToString();
				p.EnableRaisingEvents = true;
				bool started = p.Start();
				if (started)
				{
					// Polls every 50 ms and pumps messages, so the UI stays responsive while the
					// child process runs.
					while (!p.HasExited)
					{
						System.Threading.Thread.Sleep(50);
						Application.DoEvents();
					}
					// The exit code is cast straight to eUpdateCheckResult, so the child's codes
					// must match the enum's values.
					retValue = (eUpdateCheckResult)p.ExitCode;
				} 
				else 
				{
					retValue = eUpdateCheckResult.Failure;
				}
			}
			finally
			{
				// The flag is reset in finally, so an error thrown here does not leave later
				// checks blocked.
				checkingForUpdates = false;
			}
			return retValue;
		}
		
		public void DoUpdate()
		{
			string formsViewer = Path.Combine(_aatrixLocation, "AatrixForms.exe");
			ValidateExecutablePath(formsViewer);
			
			StringBuilder parameters = new StringBuilder();
			parameters.Append("/v " + _vendorCode + " ");
			parameters.Append("/update");
			Process p = new Process();
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.FileName = formsViewer;
			p.StartInfo.Arguments = parameters.ToString();
			p.Start();
		}
		
		private void ValidateExecutablePath(string executablePath)
		{
            if (!File.Exists(executablePath))
			{
				throw new FileNotFoundException("AatrixForms.exe not found in " + _aatrixLocation + " folder.");
			}
		}
		
		private void ValidateConfigurationFileExists(string configurationFilePath)
		{
			if (!File.Exists(configurationFilePath))
			{
				throw new FileNotFoundException("Specified configuration file (" + configurationFilePath + ") not found.");
			}
		}
	}
}
