/*
 * Declares the enums and structs shared with the native registration library, plus the kernel32
 * imports that load it, find exports by name and free it. UserInfo and UserRegCode are marshaled
 * into native calls by Registration, so their member order and types set the native layout.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.MINOVIO.AatrixIntegration
{
    /// <summary>
    /// Implicit values run from Federal 0 to HR_Forms 12; BlankForm is pinned at 99, so inserting a
    /// member shifts the later implicit values but not 99.
    /// </summary>
    public enum FormType
    {
        Federal,
        State,
        Local,
        FUTA,
        SUTA,
        NewHire,
        SalesTax,
        DirectDeposit,
        W2,
        State_SUTA,
        l099,
        W2_1099,
        HR_Forms,
        BlankForm = 99
    };

    public enum DataBreakout
    {
        Annual,
        Quarterly,
        Monthly,
        Daily
    };

    /// <summary>
    /// Offset by one from DataBreakout: Annual is 1 here but 0 there, so casting between the two
    /// enums changes the period.
    /// </summary>
    public enum ReportPeriod
    {
        Any,
        Annual,
        Quarterly,
        Monthly,
        Daily,
        None = 99
    };


    public enum eCJI
    {
        JobId = 0,
        Subcontractor,
        ProjectName,
        ProjectNumber,
        Location
    };

    public struct UserInfo
    {
        public string Ein { get; set; }
        public string CompanyName { get; set; }
        public string CompanyAddress { get; set; }
        public string CompanyCity { get; set; }
        public string CompanyState { get; set; }
        public string CompanyZip { get; set; }
        public string CompanyPhone { get; set; }
        public string ContactFirstName { get; set; }
        public string ContactLastName { get; set; }
        public string ContactEmail { get; set; }
        public string CustomerIdentifier { get; set; }
    };

    /// <summary>
    /// Sequential struct layout makes property order the native field order; an all-zero value has
    /// CompanyTier Single and EmployeeTier Unlimited.
    /// </summary>
    public struct UserRegCode
    {
    
        public int Month { get; set; }
        public int Year { get; set; }
        public char State1 { get; set; }
        public char State2 { get; set; }
        public char State3 { get; set; }
        public CompanyTierEnum CompanyTier { get; set; }
        public EmployeeTierEnum EmployeeTier { get; set; }
        public int FileOptPrint { get; set; }
        public int FileOptEfile { get; set; }
        public int CatFederal { get; set; }
        public int CatState { get; set; }
        public int CatSalesTax { get; set; }
        public int CatIncomeTax { get; set; }
        public int CatHumanResources { get; set; }
        public int CatCafeteriaFlex { get; set; }
        public int CatPension { get; set; }
        public int CatW2 { get; set; }
        public int Cat1099 { get; set; }
        public int PlainPaper { get; set; }
        public int Reserved1 { get; set; }
        public int Reserved2 { get; set; }
        public int Reserved3 { get; set; }
        public int Reserved4 { get; set; }
        public int Reserved5 { get; set; }
    };

    /// <summary>
    /// LoadLibrary and GetProcAddress return IntPtr.Zero on failure; Registration checks the first
    /// directly and lets delegate creation throw for the second.
    /// </summary>
    internal static class RegCodeDll
    {
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);
        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

    }
} // Sage.MINOVIO
