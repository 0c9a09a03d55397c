using System;

namespace Sage.MINOVIO.AatrixIntegration.Assemblers
{
  public class PYRMap : AssemblerMap
  {
    public void SetData(ePYR fieldName, String value)
    {
      // The key is the enum member's name, so GetData must be called with that exact name.
      base.SetData(fieldName.ToString(), value);
    }
  }

  /* 
   * Field definition of the Payer Record (PYR block)
   */
  internal class PYR
  {
    /* Returns the field names of a PYR block. */
    internal static String[] Definition()
    {
      // Size 23 covers slots 0 through 22; a new field needs a larger array, or its assignment
      // throws.
      String[] definition = new String[23];

      // Record Identification
      definition[0] = "PYR";

      // Data Fields
      definition[1] = "PayerTIN"; // PAYER'S TIN 
      // Position in the array is the field's order in the block, after the tag in slot 0.
      definition[2] = "CompanyName"; // PAYER'S COMPANY NAME
      definition[3] = "FirstName"; // FIRST 
      definition[4] = "MiddleName"; // MIDDLE 
      definition[5] = "LastName"; // LAST 
      definition[6] = "Name"; // NAME 
      definition[7] = "TranserAgent"; // TRANSFER AGENT INDICATOR 
      definition[8] = "AddressLine1"; // ADDRESS LINE1 
      definition[9] = "AddressLine2"; // ADDRESS LINE2 
      definition[10] = "City"; // CITY 
      definition[11] = "State"; // STATE 
      definition[12] = "ZIPCode"; // ZIP 
      definition[13] = "PhoneNumber"; // PHONE NUMBER 
      definition[14] = "PayersRTN"; // PAYERS RTN 
      definition[15] = "Title"; // PERSON TITLE 
      definition[16] = "ContactName"; // PERSON NAME 
      definition[17] = "EmailAddress"; // E-MAIL ADDRESS 
      definition[18] = "FaxNumber"; // FAX NUMBER 
      definition[19] = "NonUSStateProvince"; // NONUS STATE 
      definition[20] = "NonUSPostalCode"; // NONUS POSTAL CODE 
      definition[21] = "NonUSCountryCode"; // FOREIGN COUNTRY CODE 
      definition[22] = "NationalIDNumber"; // NATIONAL ID NUMBER

      return definition;
    }
  }
}
