/*
 * Defines the EMP record: EMPMap stores values under the string form of eEMP names, and
 * EMP.Definition lists the record code and 62 field names. Their order fixes the columns of the
 * line Assembler builds.
 */
namespace Sage.MINOVIO.AatrixIntegration.Assemblers
{
	public class EMPMap : AssemblerMap
	{
		public void SetData(eEMP fieldName, string value)
		{
			SetData(fieldName.ToString(), value);
		}
	}
	
	internal class EMP
	{
		internal static string[] Definition()
		{
			// The size 63 is the code plus 62 names; a new field goes at the next index with the
			// size raised, because inserting one shifts every later column.
			string[] map = new string[63];
			map[0] = "EMP";
			map[1] = "FirstName";
			map[2] = "MiddleName";
			map[3] = "LastName";
			map[4] = "NameSuffix";
			map[5] = "SSN";
			map[6] = "AddressLine1";
			map[7] = "City";
			map[8] = "County";
			map[9] = "CountyCode";
			map[10] = "State";
			map[11] = "ZIPCode";
			map[12] = "Country";
			map[13] = "CountryCode";
			map[14] = "ForeignPostalCode";
			map[15] = "Weeks";
			map[16] = "Days";
			map[17] = "GrossPay";
			map[18] = "NetPay";
			map[19] = "PP121";
			map[20] = "PP122";
			map[21] = "PP123";
			// Flag and date fields are emitted as whatever strings the map holds; no conversion or
			// checking happens here.
			map[22] = "Female";
			map[23] = "Disabled";
			map[24] = "HireDate";
			map[25] = "FireDate";
			map[26] = "MedicalCoverageDate";
			map[27] = "BirthDate";
			map[28] = "PayRate";
			map[29] = "Exemptions";
			map[30] = "PayType";
			map[31] = "Fulltime";
			map[32] = "Title";
			map[33] = "StateOfHire";
			map[34] = "WorkType";
			map[35] = "Hours";
			map[36] = "HealthBenefits";
			map[37] = "PhoneNumber";
			map[38] = "Seasonal";
			map[39] = "WorkersCompClass";
			map[40] = "WorkersCompSubclass";
			map[41] = "SUTAState";
			map[42] = "MaritalStatus";
			map[43] = "EmployeeID";
			map[44] = "StatutoryEmployee";
			map[45] = "RetirementPlan";
			map[46] = "ThirdPartySickPay";
			map[47] = "DirectDeposit";
			map[48] = "AddressLine2";
			map[49] = "Changed";
			map[50] = "EmailAddress";
			map[51] = "ElectronicW2";
			map[52] = "ForeignStateProvince";
			map[53] = "RehireDate";
			map[54] = "EmploymentCode";
			map[55] = "OccupationTitleOrCode";
			map[56] = "GeographicCode";
			map[57] = "PensionDate";
			map[58] = "NationalIDNumber";
			map[59] = "InternalID";
			map[60] = "CPPExempt";
			map[61] = "EIExempt";
			map[62] = "PPIPExempt";
			return map;
		}
	}
}
