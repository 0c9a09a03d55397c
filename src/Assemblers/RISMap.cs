

namespace Sage.MINOVIO.AatrixIntegration.Assemblers
{
    public class RISMap : AssemblerMap
    {

        #region Overrides of Map


        /// <summary>
        /// Strongly typed method to set the value of a data field in a map
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="value"></param>
        public void SetData(eRIS fieldName, string value)
        {
            SetData(fieldName.ToString(), value);
        }

        #endregion
    }

    internal class RIS
    {
        internal static string[] Definition()
        {
            // Same field list as RDS. Only the tag differs, and the field order here is the column
            // order.
            string[] ris = new string[] 
            { 
                "RIS",
                "State",                    //eRIS.State
                "PayerStateNumber",         //eRIS.PayerStateNumber
                "TaxableAmount",            //eRIS.TaxableAmount
                "TaxWithheld",              //eRIS.TaxWithheld

            };
            return ris;
        }

    }

}
