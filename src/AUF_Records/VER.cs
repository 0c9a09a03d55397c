/*
 * Builds the tab-separated VER line; GetAufVersion supplies a fixed version number that a caller
 * can pass to GetRecord.
 */
using System.Globalization;
using System.Text;
using Sage.MINOVIO.AatrixIntegration;


namespace Sage.MINOVIO.AatrixIntegration.AUF_Records
{
	public class VER
	{
		public decimal GetAufVersion()
		{
			return 2.11m;
		}
		
		public string GetRecord(decimal aufVersion, string vendor, string program)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("VER\t");
			// Invariant culture keeps the decimal point, so 2.11 is written as "2.11" under any
			// locale.
			sb.Append(aufVersion.ToString(CultureInfo.InvariantCulture) + "\t");
			sb.Append(vendor + "\t");
			sb.Append(program);
			return sb.ToString();
		}
	}
}
