

namespace Sage.MINOVIO.AatrixIntegration.Assemblers
{
    public class EFBMap : AssemblerMap
    {

        #region Overrides of Map


        /// <summary>
        /// Strongly typed method to set the value of a data field in a map
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="value"></param>
        public void SetData(eEFB fieldName, string value)
        {
            // Keys by the eEFB member name, which must equal a field name in EFB.Definition().
            SetData(fieldName.ToString(), value);
        }

        #endregion
    }

    internal class EFB
    {
        internal static string[] Definition()
        {
            // Gives a three-column record: the tag, then the two fields in this order.
            string[] efb = new string[] 
            { 
                "EFB",                  //Map type
                "FringeBenefitId",      //eEFB.FringeBenefitId
                "HourlyRate"            //eEFB.HourlyRate
            };
            return efb;
        }
    }

}
