using System;

namespace Sage.MINOVIO.AatrixIntegration.Assemblers
{
  public class RIGMap : AssemblerMap
  {
    public void SetData(eRIG fieldName, String value)
    {
      // The key is the enum member's name, so reads must use that same name.
      base.SetData(fieldName.ToString(), value);
    }
  }

  /* 
  * Field definition of the 1099-INT Body Record (RIG block)
  */
  internal class RIG
  {
    /* Returns the field names of a RIG block. */
    internal static String[] Definition()
    {
      // Size 8 is the tag plus seven data fields in slots 1 through 7.
      String[] definition = new String[8];

      // Record Identification
      definition[0] = "RIG";

      // Data Fields
      definition[1] = "InterestIncome"; // INTEREST INCOME 
      definition[2] = "EarlyWithdrawalPenalty"; // EARLY WITHDRAWAL PENALTY 
      definition[3] = "InterestOnSavingsBonds"; // INTEREST ON SAVINGS BONDS 
      definition[4] = "FederalTaxWithheld"; // FEDERAL TAX WITHHELD 
      definition[5] = "InvestmentExpenses"; // INVESTMENT EXPENSES 
      definition[6] = "TaxExemptInterest"; // TAX EXEMPT INTEREST 
      definition[7] = "PrivateActivityBondInterest"; // PRIVATE ACTIVITY BOND INTEREST 

      return definition;
    }
  }
}
