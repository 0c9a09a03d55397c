/*
 * Defines integer-backed enums for registration categories, company and employee tiers, and a
 * COM-visible country code; category and tier values reach native registration calls as integers,
 * so member order matters.
 */
using System;

namespace Sage.MINOVIO.AatrixIntegration
{
    public enum CategoryEnum
    {
        None = 0,
        Federal,
        State,
        SalesTax,
        IncomeTax,
        HR,
        Cafeteria_Flex,
        Pension,
        W2,
        TenNintyNine
    };

    /// <summary>
    /// Unlimited is 1 here but 0 in EmployeeTierEnum, so the two tier enums can't be swapped by
    /// casting.
    /// </summary>
    public enum CompanyTierEnum
    {
        Single,
        Unlimited,
        Level1,
        Level2,
        Level3,
        Level4,
        Level5,
        Level6
    };

    public enum EmployeeTierEnum
    {
        Unlimited,
        Level1,
        Level2,
        Level3,
        Level4,
        Level5,
        Level6,
        Level7
    };

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("652EBADA-58CE-44FD-AC7B-F14A22CD271F")]
    [CLSCompliant(true)]
    public enum AatrixCountryCode : int
    {
        UNDEFINED = 0,
        UNITED_STATES = 1,
        CANADA = 2,
        COUNTRY_CODE_COUNT = 3
    };
    //-- end Aatrix country code enum
}
