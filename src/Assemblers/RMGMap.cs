using System;

namespace Sage.MINOVIO.AatrixIntegration.Assemblers
{
  public class RMGMap : AssemblerMap
  {
    public void SetData(eRMG fieldName, String value)
    {
      // The key is the enum member's name; a repeated member throws in the base Add.
      base.SetData(fieldName.ToString(), value);
    }
  }


  /* 
  * Field definition of the 1099-MISC Body Record (RMG block)
  */
  internal class RMG
  {
    /* Returns the field names of a RMG block. */
    internal static String[] Definition()
    {
      // Size 16 covers slots 0 through 15, including the two fields after the unused slot.
      String[] definition = new String[16];

      // Record Identification
      definition[0] = "RMG";

      // Data Fields
      definition[1] = "Rents"; // RENTS 
      definition[2] = "Royalties"; // ROYALTIES 
      definition[3] = "OtherIncome"; // OTHER INCOME 
      definition[4] = "FederalTaxWithheld"; // FEDERAL TAX WITHHELD 
      definition[5] = "FishingBoatProceeds"; // FISHING BOAT PROCEEDS 
      definition[6] = "MedicalPayments"; // MEDICAL PAYMENTS 
      definition[7] = "NonemployeeCompensation"; // NON EMPLOYEE COMPENSATION 
      definition[8] = "SubstitutePayments"; // SUBSTITUTE PAYMENTS 
      definition[9] = "PayerMadeDirectSales"; // PAYER MADE DIRECT SALES 
      definition[10] = "CropInsuranceProceeds"; // CROP INSURANCE PROCEEDS 
      definition[11] = "ExcessGoldenParachute"; // EXCESS GOLDEN PARACHUTE 
      definition[12] = "ProceedsPaidToAttorney"; // PROCEEDS PAID TO ATTORNEY 
      // This placeholder keeps Section409ADeferrals and Section409AIncome at indices 14 and 15.
      definition[13] = "Unused"; // UNUSED 
      definition[14] = "Section409ADeferrals";
      definition[15] = "Section409AIncome";

      return definition;
    }
  }
}
