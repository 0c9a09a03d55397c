/*
 * Enums naming map fields; each map's SetData passes the member's ToString() text, so member names
 * must match the strings in the matching Definition() array.
 */
namespace Sage.MINOVIO.AatrixIntegration
{  
    #region "eTypes"
    public enum eCFB
    {
        FringeBenefitId,                    
        BenefitType,
        BenefitName,
        Address,
        City,
        State,
        ZIPCode,
        PhoneNumber,
        AccountNumber,
        ContactPerson
    }

    public enum eEFB
    {
        FringeBenefitId,                        
        HourlyRate
    }

    public enum eRDS
    {
        /// <summary>
        /// RDS spells the map-type entry that opens RDS.Definition(); RIS below does likewise.
        /// </summary>
        RDS,
        State,
        PayerStateNumber,
        TaxableAmount,
        TaxWithheld
    }

    public enum eRIS
    {
        RIS,
        State,
        PayerStateNumber,
        TaxableAmount,
        TaxWithheld

    }

    #endregion


}
