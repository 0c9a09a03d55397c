

namespace Sage.MINOVIO.AatrixIntegration.Assemblers
{
    public class CFBMap : AssemblerMap
    {

        #region Overrides of Map


        /// <summary>
        /// Strongly typed method to set the value of a data field in a map
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="value"></param>
        public void SetData(eCFB fieldName, string value)
        {
            // The key is the enum member's name, so it must match the string used in Definition()
            // for GenerateRecordFile to find the value.
            SetData(fieldName.ToString(), value);
        }

        #endregion
    }

    internal class CFB
    {
        internal static string[] Definition()
        {
            // Element 0 is the tag, written as is. The remaining names are map keys, emitted in
            // this order as the record's columns.
            string[] cfb = new string[] 
            { 
                "CFB",  //Map type
                "FringeBenefitId",   //eCFB.FringeBenefitId
                "BenefitType",   //eCFB.BenefitType
                "BenefitName",   //eCFB.BenefitName
                "Address",       //eCFB.Address
                "City",          //eCFB.City
                "State",         //eCFB.State
                "ZIPCode",       //eCFB.ZIPCode
                "PhoneNumber",   //eCFB.PhoneNumber
                "AccountNumber", //eCFB.AccountNumber
                "ContactPerson", //eCFB.ContactPerson
                            
            };
            return cfb;
        }

    }

}
