using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Sage.AOF;
using Sage.Data.AOF;
using Sage.LS1.Logging;
using System.Reflection;
using Sage.Business.CRE;
using Sage.Business.CRE.Entities.GeneralLedger;
using Sage.MINOVIO.AatrixIntegration;
using Sage.MINOVIO.AatrixIntegration.AUF_Records;

namespace AatrixUtility
{
  /// <summary>
  /// Gathers company, prefix and fiscal-entity data for the export. Lookups reach the GL assemblies
  /// by reflection, and their results are cached per instance.
  /// </summary>
  public class AatrixDataRetriever
  {
    protected AatrixDataRetriever()
    {
      InitializeSuiteManager();
    }

    #region Setup

    private Interop.tsGoldSuiteManager.SuiteManagerClass m_suiteManager;
    protected DataAccessor m_dataAccessor;
    protected Sage.Data.AOF.DataAccessor PervasiveData
    {
      get
      {
        // The constructor already initializes this, so the lazy path only runs if m_dataAccessor
        // is reset. It also builds a new suite manager.
        if (m_dataAccessor == null)
        {
          InitializeSuiteManager();
        }

        return m_dataAccessor;
      }
    }
    private DataTable m_PrefixTableA;
    private DataTable m_PrefixTableB;
    private DataTable m_PrefixTableC;
    private Sage.Business.CRE.FormattingService _fs;

    private void InitializeSuiteManager()
    {
      // Connect is called on the data connection before it is handed to the suite manager. The
      // DataAccessor is built from the same connection info.
      m_suiteManager = new Interop.tsGoldSuiteManager.SuiteManagerClass();

      //Get our connection info cto give to SuiteMgr
      Sage.Data.CRE.CRESession creSession = Sage.Data.CRE.CRESessionFactory.GetCRESession();
      Sage.Data.CRE.AccountingConnectionInfo ci = creSession.CompanyDataFolderConnection;

      //Setup the dataconnection for SuiteMgr
      Interop.tsGoldDataConnection.DataConnection dc = new Interop.tsGoldDataConnection.DataConnectionClass();
      dc.Connect(ci.Database);
      m_suiteManager.DataConnection = dc;

      m_suiteManager.DeveloperID = "00000000-0000-0000-0000-000000000000";

      // Set our dataaccessor we'll use for data access
      m_dataAccessor = new DataAccessor(ci);
    }


    #endregion

    /// <summary>
    /// Queries CTL_TS_COMPANY_INFORMATION to retrieve the company name (CMPNAME). 
    /// </summary>
    /// <returns>
    /// string: Company name
    /// </returns>
    public string GetCompanyName()
    {
      string name = "";
      string cmd = "SELECT * from CTL_TS_COMPANY_INFORMATION";
      DataTable dataTable = PervasiveData.GetDataTable(cmd);

      if (dataTable != null)
      {
        // Assumes at least one row. An empty table makes Rows[0] throw.
        DataRow row = dataTable.Rows[0];

        name = row.Field<string>("CMPNAME");
      }

      return name;
    }


    /// <summary>
    /// Executes a stored procedure to retrieve the data for prefix level A (usually state). 
    /// Data is cached after it enters the first time. 
    /// </summary>
    /// 
    /// <param name="prefix">
    /// string: the prefix to search for.
    /// </param>
    /// <returns>
    /// DataRow: the first row of the DataRow that matches the prefix parameter in the DataTable.
    /// </returns>
    public DataRow GetAccountPrefixTable_A(string prefix)
    {
      try
      {
        // The table is loaded once and shared with GetFullPrefixATable. Either call fills the
        // cache for both.
        if (this.m_PrefixTableA == null)
        {
          WorkingSet ws = new Sage.AOF.WorkingSet();

          this.m_PrefixTableA = PervasiveData.GetDataTable(this.MakeCommand("spPrefixAFor1099"));

          DataColumn[] keys = new DataColumn[1];

          keys[0] = this.m_PrefixTableA.Columns["PAPRFX"];

          // The primary key must be set before Rows.Find can be used. Find returns null when no
          // row matches the prefix.
          this.m_PrefixTableA.PrimaryKey = keys;
        }

        return this.m_PrefixTableA.Rows.Find(prefix);
      }
      catch (Exception)
      {
        throw;
      }
    }


    /// <summary>
    /// Executes a stored procedure to retrieve the fully formatted DataTable from prefix level A (usually state). 
    /// Data is cached after it enters the first time. 
    /// </summary>
    /// 
    /// <returns>
    /// DataTable: the fully formatted prefix level A data
    /// </returns>
    public DataTable GetFullPrefixATable()
    {
      try
      {
        if (this.m_PrefixTableA == null)
        {
          WorkingSet ws = new WorkingSet();

          this.m_PrefixTableA = PervasiveData.GetDataTable(this.MakeCommand("spPrefixAFor1099"));

          DataColumn[] keys = new DataColumn[1];

          keys[0] = this.m_PrefixTableA.Columns["PAPRFX"];

          this.m_PrefixTableA.PrimaryKey = keys;
        }

        return this.m_PrefixTableA;
      }
      catch (Exception)
      {
        throw;
      }
    }


    /// <summary>
    /// Executes a stored procedure to retrieve the data for prefix level B. 
    /// Data is cached after it enters the first time. 
    /// </summary>
    /// 
    /// <param name="prefix">
    /// string: the prefix to search for.
    /// </param>
    /// <returns>
    /// DataRow: the first row of the DataRow that matches the prefix parameter in the DataTable.
    /// </returns>
    public DataRow GetAccountPrefixTable_B(string prefix)
    {
      try
      {
        if (this.m_PrefixTableB == null)
        {
          WorkingSet ws = new WorkingSet();

          this.m_PrefixTableB = PervasiveData.GetDataTable(this.MakeCommand("spPrefixBFor1099"));

          DataColumn[] keys = new DataColumn[1];

          keys[0] = this.m_PrefixTableB.Columns["PBPRFX"];

          this.m_PrefixTableB.PrimaryKey = keys;
        }

        // Same cache and key rules as level A, keyed on PBPRFX.
        return this.m_PrefixTableB.Rows.Find(prefix);
      }
      catch (Exception)
      {
        throw;
      }
    }


    /// <summary>
    /// Executes a stored procedure to retrieve the fully formatted DataTable from prefix level B. 
    /// Data is cached after it enters the first time. 
    /// </summary>
    /// 
    /// <returns>
    /// DataTable: the fully formatted prefix level B data
    /// </returns>
    public DataTable GetFullPrefixBTable()
    {
      try
      {
        if (this.m_PrefixTableB == null)
        {
          WorkingSet ws = new WorkingSet();

          this.m_PrefixTableB = PervasiveData.GetDataTable(this.MakeCommand("spPrefixBFor1099"));

          DataColumn[] keys = new DataColumn[1];

          keys[0] = this.m_PrefixTableB.Columns["PBPRFX"];

          this.m_PrefixTableB.PrimaryKey = keys;
        }

        return this.m_PrefixTableB;
      }
      catch (Exception)
      {
        throw;
      }
    }


    /// <summary>
    /// Executes a stored procedure to retrieve the data for prefix level C. 
    /// Data is cached after it enters the first time. 
    /// </summary>
    /// 
    /// <param name="prefix">
    /// string: the prefix to search for.
    /// </param>
    /// <returns>
    /// DataRow: the first row of the DataRow that matches the prefix parameter in the DataTable.
    /// </returns>
    public DataRow GetAccountPrefixTable_C(string prefix)
    {
      try
      {
        if (this.m_PrefixTableC == null)
        {
          WorkingSet ws = new WorkingSet();

          this.m_PrefixTableC = PervasiveData.GetDataTable(this.MakeCommand("spPrefixCFor1099"));

          DataColumn[] keys = new DataColumn[1];

          keys[0] = this.m_PrefixTableC.Columns["PCPRFX"];

          this.m_PrefixTableC.PrimaryKey = keys;
        }

        // Same cache and key rules as level A, keyed on PCPRFX.
        return this.m_PrefixTableC.Rows.Find(prefix);
      }
      catch (Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Executes a stored procedure to retrieve the fully formatted DataTable from prefix level C. 
    /// Data is cached after it enters the first time. 
    /// </summary>
    /// 
    /// <returns>
    /// DataTable: the fully formatted prefix level C data
    /// </returns>
    public DataTable GetFullPrefixCTable()
    {
      try
      {
        if (this.m_PrefixTableC == null)
        {
          WorkingSet ws = new WorkingSet();

          this.m_PrefixTableC = PervasiveData.GetDataTable(this.MakeCommand("spPrefixCFor1099"));

          DataColumn[] keys = new DataColumn[1];

          keys[0] = this.m_PrefixTableC.Columns["PCPRFX"];

          this.m_PrefixTableC.PrimaryKey = keys;
        }

        return this.m_PrefixTableC;
      }
      catch (Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Executes a procedure to retrieve the fiscal controls. 
    /// </summary>
    /// 
    /// <returns>
    /// DataTable: the fiscal controls
    /// </returns>
    public DataTable GetFiscalControlTable()
    {
      try
      {
        return PervasiveData.GetDataTable(MakeCommand("spCoreFiscalControls"));
      }
      catch (Exception)
      {
        throw;
      }
    }

   
    /// <summary>
    /// Determines if the Fiscal Control Entity level is at the Data Folder level
    /// </summary>
    /// 
    /// <returns>
    /// bool: if the Entity Level is Data Folder, true, otherwise false
    /// </returns>
    public bool IsFiscalEntityAtDataFolder()
    {
      // Tri-state cache: -1 means not yet asked, 1 means data folder and 0 means not. The
      // reflective call runs at most once per instance.
      if (m_FiscalEntityAtDataFolder == -1)
      {
        if (this.IsFiscalEntityLevelAtDataFolder())
        {
          m_FiscalEntityAtDataFolder = 1;
        }
        else
        {
          m_FiscalEntityAtDataFolder = 0;
        }
      }
      return (m_FiscalEntityAtDataFolder == 1);
    }

    /// <summary>
    /// Retrieves the fiscal entity and level. 
    /// It first uses the Formatter to unformat the prefix. 
    /// The data is cached per unique prefix. 
    /// </summary>
    /// 
    /// <returns>
    /// string: the fiscal entity
    /// int: the entity level
    /// </returns>
    public void GetFiscalEntityFromPrefix(string formattedPrefix, out string out_fiscalEntity, out int out_entityLevel)
    {
      if (!m_FiscalEntityCache.Contains(formattedPrefix))
      {
        // The data-folder answer returns before anything is written to the caches, so it is
        // recomputed through the cached flag on each call.
        if (this.IsFiscalEntityAtDataFolder())
        {
          out_fiscalEntity = "Data Folder";
          out_entityLevel = 1;
          return;
        }

        String unformattedPrefix = this.Formatter.UnformatText("GLM_MASTER_ACCOUNT", "AACCT", formattedPrefix);
        
        PrefixLevel level = this.GetFiscalEntityLevel(unformattedPrefix);
        
        String formattedSection;
        if (level == PrefixLevel.PrefixLevel_C)
        {
          formattedSection = this.Formatter.GetSectionByFieldCodeAndSectionNumber(AccountTable.AccountConstants.FieldCode, AccountTable.AccountConstants.FullPrefix, AccountTable.AccountConstants.PrefixABC, unformattedPrefix);
          formattedSection = this.Formatter.FormatText(AccountTable.AccountConstants.FieldCode, AccountTable.AccountConstants.PrefixABC, formattedSection);
        }
        else if (level == PrefixLevel.PrefixLevel_B)
        {
          formattedSection = this.Formatter.GetSectionByFieldCodeAndSectionNumber(AccountTable.AccountConstants.FieldCode, AccountTable.AccountConstants.FullPrefix, AccountTable.AccountConstants.PrefixAB, unformattedPrefix);
          formattedSection = this.Formatter.FormatText(AccountTable.AccountConstants.FieldCode, AccountTable.AccountConstants.PrefixAB, formattedSection);
        }
        else
        {
          // Unknown levels are formatted with the level-A section.
          formattedSection = this.Formatter.GetSectionByFieldCodeAndSectionNumber(AccountTable.AccountConstants.FieldCode, AccountTable.AccountConstants.FullPrefix, AccountTable.AccountConstants.PrefixA, unformattedPrefix);
          formattedSection = this.Formatter.FormatText(AccountTable.AccountConstants.FieldCode, AccountTable.AccountConstants.PrefixA, formattedSection);
        }

        //No need to cache the data folder level

        m_FiscalEntityCache[formattedPrefix] = formattedSection;
        // Stored level is enum value plus one, so A(1) becomes 2, B(2) becomes 3 and C(3) becomes
        // 4. Unknown(4) becomes 5, and GetAccountPrefixTableAndID rejects it, since only 2, 3 and
        // 4 are mapped there.
        m_EntityLevelCache[formattedPrefix] = ((int)level) + 1;
      }
      out_fiscalEntity = (string)m_FiscalEntityCache[formattedPrefix];
      out_entityLevel = (int)m_EntityLevelCache[formattedPrefix];
    }

    private short m_FiscalEntityAtDataFolder = -1;
    private Hashtable m_FiscalEntityCache = new Hashtable();
    private Hashtable m_EntityLevelCache = new Hashtable();

    /// <summary>
    /// The build-in Formatting service used to format text to be "pretty" for the rest of the system
    /// </summary>
    [System.CLSCompliant(false)]
    public FormattingService Formatter
    {
      get
      {
        if (this._fs == null)
        {
          // Created on first use from the current session's company data folder connection.
          this._fs = new FormattingService(Sage.Data.CRE.CRESessionFactory.GetCRESession().CompanyDataFolderConnection);
        }
        return this._fs;
      }
    }

    #region Helper Methods to access the GL dll 'dynamically'

    private object m_commandProvider;
    private object m_glAccountService;

    private String MakeCommand(String storedProcedure)
    {
      try
      {
        Assembly assm = Assembly.Load("Sage.Data.CRE.GeneralLedger");
        Type objType = assm.GetType("Sage.Data.CRE.GeneralLedger.CommandProvider", true); 

        //Get the members so that the  type is fully loaded before InvokeMember is called..else Invoke Member will fail 
        //the second time it is called because the type will not be loaded.
        MemberInfo[] members = objType.GetMembers(); 
        // Invokes the instance method Command on the shared CommandProvider, passing the stored
        // procedure name. The returned object's string form is used as the SQL text.
        object command = objType.InvokeMember("Command", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, CommandProvider, new object[] { storedProcedure }); 
        
        return command.ToString();
      }
      catch (Exception ex)
      {
        ex.ToString(); //To prevent warning messages
        throw ex;
      }
    }

    private object CommandProvider
    {
      get
      {
        if (m_commandProvider == null)
        {
          Assembly assm = Assembly.Load("Sage.Data.CRE.GeneralLedger");
          Type objType = assm.GetType("Sage.Data.CRE.GeneralLedger.CommandProvider", true);
          m_commandProvider = Activator.CreateInstance(objType);
        }

        return m_commandProvider;
      }
    }

    private bool IsFiscalEntityLevelAtDataFolder()
    {
      Assembly assm = Assembly.Load("Sage.Business.CRE.GeneralLedger");
      Type objType = assm.GetType("Sage.Business.CRE.GeneralLedger.GLAccountServices", true);
      // Calls the parameterless GetFiscalEntityLevel overload. The returned enum is matched by the
      // suffix of its name, not by its value.
      object result = objType.InvokeMember("GetFiscalEntityLevel", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, GLAccountService, null);
      String returnedLevel = result.ToString();
      return returnedLevel.EndsWith("DataFolderLevel");
    }

    private PrefixLevel GetFiscalEntityLevel(String unformattedPrefix)
    {
      Assembly assm = Assembly.Load("Sage.Business.CRE.GeneralLedger");
      Type objType = assm.GetType("Sage.Business.CRE.GeneralLedger.GLAccountServices", true);
      // Calls the one-argument overload with the unformatted prefix. Any name not ending in a
      // known suffix maps to Unknown.
      object result = objType.InvokeMember("GetFiscalEntityLevel", BindingFlags.Public | BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.InvokeMethod, null, GLAccountService, new object[] { unformattedPrefix });
      if (result.ToString().EndsWith("PrefixALevel"))
      {
        return PrefixLevel.PrefixLevel_A;
      }
      else if (result.ToString().EndsWith("PrefixBLevel"))
      {
        return PrefixLevel.PrefixLevel_B;
      }
      else if (result.ToString().EndsWith("PrefixCLevel"))
      {
        return PrefixLevel.PrefixLevel_C;
      }
      return PrefixLevel.Unknown;
    }

    /// <summary>
    /// The Unknown is left for return on any error out of GetFiscalEntityLevel.
    /// </summary>
    private enum PrefixLevel
    {
      /// <summary>
      /// These values are shifted by one when cached, so level A is stored as 2.
      /// </summary>
      PrefixLevel_A = 1,
      PrefixLevel_B = 2,
      PrefixLevel_C = 3,
      Unknown = 4
    }

    private object GLAccountService
    {
      get
      {
        if (m_glAccountService == null)
        {
          Assembly assm = Assembly.Load("Sage.Business.CRE.GeneralLedger");
          Type objType = assm.GetType("Sage.Business.CRE.GeneralLedger.GLAccountServices", true);
          m_glAccountService = Activator.CreateInstance(objType);
        }

        return m_glAccountService;
      }
    }

    /// <summary>
    /// Returns the account prefix row and prefix ID for the fiscal entity of the prefix
    /// </summary>
    /// <param name="fullFormattedPrefix"></param>
    /// <param name="accountPrefixID"></param>
    /// <param name="accountRow"></param>
    public void GetAccountPrefixTableAndID(string fullFormattedPrefix, out string accountPrefixID, out DataRow accountRow)
    {
      string fiscalEntity;
      int fiscalLevel;
      GetFiscalEntityFromPrefix(fullFormattedPrefix, out fiscalEntity, out fiscalLevel);

      // The argument order differs from this overload's own out parameters: the row comes before
      // the ID.
      GetAccountPrefixTableAndID(fiscalEntity, fiscalLevel, out accountRow, out accountPrefixID);
    }

    /// <summary>
    /// Returns the Account Prefixes
    /// </summary>
    public void GetAccountPrefixTableAndID(string fiscalEntity, int fiscalLevel, out DataRow accountPrefixTable, out string accountPrefixID)
    {
      // Level 4 is prefix C, 3 is B and 2 is A, matching the plus-one shift in
      // GetFiscalEntityFromPrefix. Level 1 (data folder) and 5 (unknown) throw.
      if (fiscalLevel == 4)
      {
        accountPrefixTable = GetAccountPrefixTable_C(fiscalEntity);
        accountPrefixID = "PC";
      }
      else if (fiscalLevel == 3)
      {
        accountPrefixTable = GetAccountPrefixTable_B(fiscalEntity);
        accountPrefixID = "PB";
      }
      else if (fiscalLevel == 2)
      {
        accountPrefixTable = GetAccountPrefixTable_A(fiscalEntity);
        accountPrefixID = "PA";
      }
      else
      {
        throw new Exception("Unable to retrieve the fiscal entity DataTable because the fiscal entity is at the data folder level.");
      }
    }


    #endregion Helper Methods to access the GL dll
  }
}
