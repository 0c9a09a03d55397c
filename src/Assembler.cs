/*
 * Turns a record type and a filled AssemblerMap into one tab-separated AUF line.
 * GetRecordDefinition picks the field-name array from the class named like the type. Element 0 is
 * written as the record code, and each later name is looked up through dataMap.GetData.
 */
using System.Text;
using Sage.MINOVIO.AatrixIntegration.Assemblers;

namespace Sage.MINOVIO.AatrixIntegration
{
	public class Assembler
	{
		public enum eRecordType
		{
			CMP,
			GTO,
			CSI,
			CSP,
			CLI,
			CLP,
			CJI,
			EMP,
			GEN,
			ESI,
			ELI,
			EJW,
			FFD,
			PYR,
			RCP,
			RIG,
			RDG,
			RMG,
			RMS,
			ROE,
			T50,
			CFB,
			EFB,
			RDS,
			RIS
		}

		/// <summary>
		/// For CLP's six-element definition with values a to e in the map, the builder holds
		/// "CLP\ta\tb\tc\td\te\t" before the trim.
		/// </summary>
		public static string GenerateRecordFile(eRecordType recordType, AssemblerMap dataMap)
		{
			string[] record = GetRecordDefinition(recordType);
			StringBuilder sb = new StringBuilder();
			sb.Append(record[0] + "\t");
			for (int i = 1; i < record.Length; i++)
			{
				sb.Append(dataMap.GetData(record[i]) + "\t");
			}
			// Remove the last tab
			string temp = sb.ToString();
			// Every element, the record code included, is followed by a tab, so the last character
			// is always a tab and dropping it leaves no trailing separator.
			return temp.Substring(0, temp.Length - 1);
		}

		private static string[] GetRecordDefinition(eRecordType recordType)
		{
			switch (recordType)
			{
				case eRecordType.CMP:
					return CMP.Definition();
				case eRecordType.GTO:
					return GTO.Definition();
				case eRecordType.CSI:
					return CSI.Definition();
				case eRecordType.CSP:
					return CSP.Definition();
				case eRecordType.CLI:
					return CLI.Definition();
				case eRecordType.CLP:
					return CLP.Definition();
				case eRecordType.CJI:
					return CJI.Definition();
				case eRecordType.EMP:
					return EMP.Definition();
				case eRecordType.GEN:
					return GEN.Definition();
				case eRecordType.ESI:
					return ESI.Definition();
				case eRecordType.ELI:
					return ELI.Definition();
				case eRecordType.EJW:
					return EJW.Definition();
				case eRecordType.FFD:
					return FFD.Definition();
				case eRecordType.PYR:
					return PYR.Definition();
				case eRecordType.RCP:
					return RCP.Definition();
				case eRecordType.RIG:
					return RIG.Definition();
				case eRecordType.RDG:
					return RDG.Definition();
				case eRecordType.RMG:
					return RMG.Definition();
				case eRecordType.RMS:
					return RMS.Definition();
				case eRecordType.ROE:
					return ROE.Definition();
				case eRecordType.T50:
					return T50.Definition();
				case eRecordType.CFB:
					return CFB.Definition();
				case eRecordType.EFB:
					return EFB.Definition();
				case eRecordType.RDS:
					return RDS.Definition();
				case eRecordType.RIS:
					return RIS.Definition();
			}
			// Reached only by a value outside the listed cases, such as an integer cast to
			// eRecordType; GenerateRecordFile would then throw on record[0].
			return null;
		}
	}
}
