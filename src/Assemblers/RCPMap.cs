using System;

namespace Sage.MINOVIO.AatrixIntegration.Assemblers
{
  public class RCPMap : AssemblerMap
  {
    public void SetData(eRCP fieldName, String value)
    {
      // The key is the enum member's name; setting the same member twice throws in the base Add.
      base.SetData(fieldName.ToString(), value);
    }
  }

  /* 
   * Field definition of the Recipient Record (RCP block)
   */
  internal class RCP
  {
    /* Returns the field names of a RCP block. */
    internal static String[] Definition()
    {
      // Size 24 covers slots 0 through 23; it must grow with each added field, or that assignment
      // throws.
      String[] definition = new String[24];

      // Record Identification
      definition[0] = "RCP";

      // Data Fields
      definition[1] = "RecipientTIN"; // RECIPIENT'S TIN 
      definition[2] = "TINType"; // RECIPIENT TIN TYPE 
      definition[3] = "CompanyName"; // RECIPIENT'S COMPANY NAME 
      definition[4] = "FirstName"; // FIRST 
      definition[5] = "MiddleName"; // MIDDLE 
      definition[6] = "LastName"; // LAST 
      definition[7] = "Name"; // RECIPIENT'S NAME 
      definition[8] = "AdditionalNames"; // ADDITIONAL RECIPIENT NAMES 
      definition[9] = "AddressLine1"; // ADDRESS LINE1 
      definition[10] = "AddressLine2"; // ADDRESS LINE2 
      definition[11] = "City"; // CITY 
      definition[12] = "State"; // STATE 
      definition[13] = "ZIPCode"; // ZIP CODE 
      definition[14] = "AccountNumber"; // ACCOUNT NUMBER 
      definition[15] = "SecondTINNotice"; // SECOND TIN NOTICE 
      definition[16] = "Changed"; // RECIPIENT TIN CHANGED 
      definition[17] = "NonUSState"; // NONUS STATE 
      definition[18] = "NonUSPostalCode"; // NONUS POSTAL CODE 
      definition[19] = "CountryCode"; // FOREIGN COUNTRY CODE 
      definition[20] = "RecipientCode"; // RECIPIENT CODE 
      definition[21] = "NationalIDNumber"; // NATIONAL ID NUMBER
      definition[22] = "InternalID"; // Internal ID 
      // This is the last slot, so new fields go after index 23.
      definition[23] = "NationalEIN";// NATIONAL EIN

      return definition;
    }
  }
}
