using System;

namespace Sage.MINOVIO.AatrixIntegration.Assemblers
{
  public class T50Map : AssemblerMap
  {
    public void SetData(eT50 fieldName, String value)
    {
      // The key is the enum member's name; setting it twice throws.
      base.SetData(fieldName.ToString(), value);
    }
  }

  /* 
   * Field definition of the T50 Record
   */
  internal class T50
  {
    /* Returns the field names of a T50 block. */
    internal static String[] Definition()
    {
      // Two slots only: the tag and a single payment field.
      String[] definition = new String[2];

      // Record Identification
      definition[0] = "T50";

      // Data Fields
      definition[1] = "ConstructionSubcontractorPayments"; // Construction Subcontractor Payments  
  
      return definition;
    }
  }
}
