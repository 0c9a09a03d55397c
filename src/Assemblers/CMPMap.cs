/*
 * Defines the CMP record: CMPMap stores values under the string form of eCMP names, and
 * CMP.Definition lists the record code followed by 38 field names in the column order Assembler
 * writes.
 */
namespace Sage.MINOVIO.AatrixIntegration.Assemblers
{
	public class CMPMap : AssemblerMap
	{
		public void SetData(eCMP fieldName, string value)
		{
			SetData(fieldName.ToString(), value);
		}
	}
	
	internal class CMP
	{
		internal static string[] Definition()
		{
			// The size 39 is the code plus 38 names; a new field goes at the next index with the
			// size raised, because inserting one shifts every later column.
			string[] map = new string[39];
			map[0] = "CMP";
			map[1] = "Name";
			map[2] = "TradeName";
			map[3] = "Address1";
			map[4] = "Address2";
			map[5] = "City";
			map[6] = "State";
			map[7] = "County";
			map[8] = "CountyCode";
			map[9] = "ZIPCode";
			map[10] = "Country";
			map[11] = "CountryCode";
			map[12] = "CountryZIP";
			map[13] = "DoingBusinessAsName";
			map[14] = "Branch";
			map[15] = "TaxArea";
			map[16] = "PhoneNumber";
			map[17] = "PhoneExt";
			map[18] = "FaxNumber";
			map[19] = "IndustryCode";
			map[20] = "EIN";
			map[21] = "StateID";
			map[22] = "StateUnemploymentID";
			map[23] = "ContactTitle";
			map[24] = "ContactName";
			map[25] = "ContactPhone";
			map[26] = "ContactPhoneExt";
			map[27] = "ContactAddress";
			map[28] = "NumberOfEmployees";
			map[29] = "WageBase";
			map[30] = "EmailAddress";
			map[31] = "DesigneeName";
			map[32] = "DesigneePhone";
			map[33] = "DesigneePIN";
			map[34] = "TerminationDate";
			map[35] = "ForeignState";
			map[36] = "EmploymentCode";
			map[37] = "NationalIDNumber";
			map[38] = "KindOfEmployer";
			return map;
		}
	}
}
