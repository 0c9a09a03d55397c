using System;
using System.IO;
using Sage.MINOVIO.AatrixIntegration.AUF_Records;

namespace AatrixUtility
{
  /* 
   * This File controls the Creation of the entire Aatrix file 
   * At a minimum, this file contains the VER, DAT, CO(s), 
   * FE(s), and L(s) records. Additional CO, FE, and L records 
   * will be included for subsidiary or multi-state purposes. 
   * 
   * Currently, CO blocks can contain multiple FE blocks. All 
   * FE blocks can contain multiple L blocks. In addition, each 
   * FE contains a PAY block, which contains the TACs and Payment 
   * form information. 
   * 
   * CO Block
   *   FE Block
   *     PAY Block
   *       TAC
   *       TICS Form w/ TICS Details
   *       PAC
   *       State Level Payment Form w/ adjustments, underpayments, etc.
   *     L Block
   *       SUI Form w/ details
   *     
   */
  public class AatrixFileGenerator
  {
    private String _VER = string.Empty;
    private String _DAT = string.Empty;

    protected int m_reportingYear;
    protected int m_reportingQuarter;
    protected int m_reportingMonth;

    protected string m_dataPath = string.Empty;
    protected string m_outputPath = string.Empty;
    protected string m_startDate = string.Empty;
    protected string m_endDate = string.Empty;
    protected string m_key = string.Empty;

    public string VER { get { return _VER; } }
    public string DAT { get { return _DAT; } }



    /// <summary>
    /// Quarter and month accept 0, which means not set: only values above 0 are passed to the DAT
    /// record. The key is stored without any check.
    /// </summary>
    public AatrixFileGenerator(String dataPath, String outputPath, String startDate, String endDate, int year, int quarter, int month, string key)
    {
      if (string.IsNullOrEmpty(dataPath))
      {
        throw new ArgumentNullException("Missing argument: dataPath cannot be null or empty.");
      }

      if (string.IsNullOrEmpty(outputPath))
      {
        throw new ArgumentNullException("Missing argument: outputPath cannot be null or empty.");
      }

      if (string.IsNullOrEmpty(startDate))
      {
        throw new ArgumentNullException("Missing argument: startDate cannot be null or empty.");
      }

      if (string.IsNullOrEmpty(endDate))
      {
        throw new ArgumentNullException("Missing argument: endDate cannot be null or empty.");
      }
      
      if (year < 1990)
      {
        throw new ArgumentOutOfRangeException("year", "Invalid year: must be greater than 1990");
      }
      
      if ((quarter < 0) || (quarter > 4))
      {
        throw new ArgumentOutOfRangeException("quarter", "Invalid quarter: must be a number between 0 and 4.");
      }

      if ((month < 0) || (month > 12))
      {
        throw new ArgumentOutOfRangeException("month", "Invalid month: must be a number between 0 and 12.");
      }

      m_dataPath = dataPath;
      m_outputPath = outputPath;
      m_startDate = startDate;
      m_endDate = endDate;
      m_reportingYear = year;
      m_reportingQuarter = quarter;
      m_reportingMonth = month;
      m_key = key;

      // Check to see if our file output directory exists and create it if it doesn't
      FileInfo outFileInfo = new FileInfo(m_outputPath);
      DirectoryInfo fileDir = outFileInfo.Directory;

      if (fileDir.Exists == false)
      {
        fileDir.Create();
      }

      // Retrieve the current AUF Version as a decimal
      VER verRecord = new VER();
      decimal aufVersion = verRecord.GetAufVersion();

      // Format our Version field using our Decimal value and our company Name
      _VER = verRecord.GetRecord(aufVersion, "Examplesoft", "Examplesoft Construction Suite");

      // Build the DAT record from the reporting year and dates
      DAT datRecord = new DAT(year, startDate, endDate);

      // A quarter of 0 leaves the DAT record without a quarter; month 0 works the same way below.
      if (quarter > 0) { datRecord.SetQuarter(quarter); }//End If 

      if (month > 0) { datRecord.SetMonth(month); }//End If

      _DAT = datRecord.GetRecord();
    }

    /// <summary>
    /// Determines the TIN Type based on the existance of '-' at certain spots. Sometimes, there is none.
    /// Also, we want to check the TIN a second time - checking for a '-' at the specific spot indicates
    /// that the TIN type is merely cosmetic. This changes the TIN type only in the case that the TIN actually
    /// has a '-'.
    /// </summary>
    protected static string DetermineTIN_Type(string TIN, string defaultValue)
    {
      // A null or empty TIN returns defaultValue. With default "2", "12-3456789" (10 chars, '-' at
      // index 2) gives "1". With any other default, "123-45-6789" (11 chars, '-' at 3 and 6) gives
      // "2". A TIN without dashes keeps the default.
      string retVal = defaultValue;

      if (string.IsNullOrEmpty(TIN) == false)
      {
        if (defaultValue == "2")  // Checking on case without any '-', typically due to cosmetic reasons.
        {
          if (TIN.Length == 10)
          {
            if (TIN[2] == '-')
            {
              retVal = "1";
            }
          }
        }
        else if (TIN.Length == 11)   // Checking on case with '-' in typical spot, so bump to TIN TYPE 2.
        {
          if ((TIN[3] == '-') && (TIN[6] == '-'))
          {
            retVal = "2";
          }
        }
      }
      return retVal;
    }
  }//End public class AatrixFileGenerator 
}
