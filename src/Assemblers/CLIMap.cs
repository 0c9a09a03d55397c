/*
 * Defines the CLI record: CLIMap stores values under eCSI names as strings, and CLI.Definition
 * gives the record code, then fourteen field names in output order. These match CSI's fields
 * except for AccountNumber at index 4.
 */
namespace Sage.MINOVIO.AatrixIntegration.Assemblers
{
	public class CLIMap : AssemblerMap
	{
		public void SetData(eCSI fieldName, string value)
		{
			SetData(fieldName.ToString(), value);
		}
	}
	
	internal class CLI
	{
		internal static string[] Definition()
		{
			string[] map = new string[15];
			map[0] = "CLI";
			map[1] = "State";
			map[2] = "CheckDate";
			map[3] = "PIM_ID";
			map[4] = "AccountNumber";
			map[5] = "TotalWagesAndTips";
			map[6] = "TaxableWagesAndTips";
			map[7] = "Tips";
			map[8] = "Amount";
			map[9] = "Rate";
			map[10] = "Hours";
			map[11] = "Days";
			map[12] = "Weeks";
			map[13] = "PayPeriodStart";
			map[14] = "PayPeriodEnd";
			return map;
		}
	}
}
