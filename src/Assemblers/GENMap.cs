/*
 * Defines the GEN record: GENMap stores values under eGEN names, and GEN.Definition gives the
 * code, then 22 column names.
 */
namespace Sage.MINOVIO.AatrixIntegration.Assemblers
{
	public class GENMap : AssemblerMap
	{
		public void SetData(eGEN fieldName, string value)
		{
			SetData(fieldName.ToString(), value);
		}
	}
	
	internal class GEN
	{
		internal static string[] Definition()
		{
			string[] map = new string[23];
			map[0] = "GEN";
			map[1] = "CheckDate";
			map[2] = "GrossPay";
			map[3] = "Unused";
			map[4] = "NetPay";
			map[5] = "SSWages";
			map[6] = "SSWithheld";
			map[7] = "MedicareWages";
			map[8] = "MedicareWithheld";
			map[9] = "FedWages";
			map[10] = "FedWithheld";
			map[11] = "TaxableFUTAWages";
			// "Unused" fills indices 3, 12, 13 and 14; each keeps a column in place, and all of
			// them read the same "Unused" map entry.
			map[12] = "Unused";
			map[13] = "Unused";
			map[14] = "Unused";
			map[15] = "EIC";
			map[16] = "SSTips";
			map[17] = "FUTALiability";
			map[18] = "TotalFUTAWages";
			map[19] = "PayPeriodStart";
			map[20] = "PayPeriodEnd";
			map[21] = "SSEmployerMatch";
			map[22] = "MedicareEmployerMatch";
			return map;
		}
	}
}
