/*
 * Defines the ESI record: ESIMap stores values under eESI names, and ESI.Definition gives the
 * code, then fifteen fields. Commissions, Allowances and AccountNumber come at the end, and there
 * is no Rate field.
 */
namespace Sage.MINOVIO.AatrixIntegration.Assemblers
{
	public class ESIMap : AssemblerMap
	{
		public void SetData(eESI fieldName, string value)
		{
			SetData(fieldName.ToString(), value);
		}
	}
	
	internal class ESI
	{
		internal static string[] Definition()
		{
			string[] map = new string[16];
			map[0] = "ESI";
			map[1] = "State";
			map[2] = "CheckDate";
			map[3] = "PIM_ID";
			map[4] = "TotalWagesAndTips";
			map[5] = "TaxableWagesAndTips";
			map[6] = "Tips";
			map[7] = "Amount";
			map[8] = "Hours";
			map[9] = "Days";
			map[10] = "Weeks";
			map[11] = "PayPeriodStart";
			map[12] = "PayPeriodEnd";
			map[13] = "Commissions";
			map[14] = "Allowances";
			map[15] = "AccountNumber";
			return map;
		}
	}
}
