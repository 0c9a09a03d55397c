/*
 * Defines the CSP record: CSPMap stores values under eCSP names, and CSP.Definition gives the
 * code, then five field names matching CLP's list.
 */
namespace Sage.MINOVIO.AatrixIntegration.Assemblers
{
	public class CSPMap : AssemblerMap
	{
		public void SetData(eCSP fieldName, string value)
		{
			SetData(fieldName.ToString(), value);
		}
	}
	internal class CSP
	{
		internal static string[] Definition()
		{
			string[] map = new string[6];
			map[0] = "CSP";
			map[1] = "State";
			map[2] = "CheckDate";
			map[3] = "PIM_ID";
			map[4] = "Payment";
			map[5] = "PaymentDate";
			return map;
		}
	}
}
