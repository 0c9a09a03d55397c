using System;

namespace Sage.MINOVIO.AatrixIntegration.Assemblers
{
  public class RMSMap : AssemblerMap
  {
    public void SetData(eRMS fieldName, String value)
    {
      // The key is the enum member's name, so reads must use that same name.
      base.SetData(fieldName.ToString(), value);
    }
  }

  /* 
  * Field definition of the state record (RMS block)
  */
  internal class RMS
  {
    /* Returns the field names of a RMS block. */
    internal static String[] Definition()
    {
      // Size 5 is the tag in slot 0 plus four data fields.
      String[] definition = new String[5];

      // Record Identification
      definition[0] = "RMS";

      // Data Fields
      definition[1] = "State"; // STATE 
      definition[2] = "PayersStateNumber"; // PAYER'S STATE NUMBER 
      definition[3] = "TaxableAmount"; // TAXABLE AMOUNT 
      definition[4] = "TaxWithheld"; // TAX WITHHELD 

      return definition;
    }
  }
}
