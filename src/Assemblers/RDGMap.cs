using System;

namespace Sage.MINOVIO.AatrixIntegration.Assemblers
{
  public class RDGMap : AssemblerMap
  {
    public void SetData(eRDG fieldName, String value)
    {
      // The key is the enum member's name, so reads must use that same name.
      base.SetData(fieldName.ToString(), value);
    }
  }

  /* 
  * Field definition of the 1099-DIV Body Record (RDG block)
  */
  internal class RDG
  {
    /* Returns the field names of a RDG block. */
    internal static String[] Definition()
    {
      // Size 15 covers slots 0 through 14.
      String[] definition = new String[15];

      // Record Identification
      definition[0] = "RDG";

      // Data Fields
      definition[1] = "TotalOrdinaryDividends"; // TOTAL ORDINARY DIVIDENDS 
      definition[2] = "TotalCapitalGainDist"; // TOTAL CAPITAL GAIN DISTR 
      definition[3] = "CollectiblesGain"; // 28% RATE GAIN 
      // Placeholder slots hold their positions so later fields keep their indices.
      definition[4] = "UNUSED"; // UNUSED 
      definition[5] = "Unrecaptured1250Gain"; // UNRECAPTURED SEC 1250 GAIN 
      definition[6] = "Section1202Gain"; // SECTION 1202 GAIN 
      definition[7] = "NondividendDist"; // NONDIVIDEND DISTRIBUTIONS 
      definition[8] = "FederalTaxWithheld"; // FEDERAL TAX WITHHELD 
      definition[9] = "InvestmentExpenses"; // INVESTMENT EXPENSES 
      definition[10] = "CashLiquidationDist"; // CASH LIQUIDATION DISTRIBUTIONS 
      definition[11] = "NoncashLiquidationDist"; // NONCASH LIQUIDATION DISTRIBUTIONS 
      definition[12] = "QualifiedDividends"; // QUALIFIED DIVIDENDS 
      definition[13] = "UNUSED2"; // UNUSED 
      definition[14] = "DestinationState"; // DESTINATION STATE 

      return definition;
    }
  }
}
