

namespace Sage.MINOVIO.AatrixIntegration.Assemblers
{
    public class RDSMap : AssemblerMap
    {

        #region Overrides of Map


        /// <summary>
        /// Strongly typed method to set the value of a data field in a map
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="value"></param>
        public void SetData(eRDS fieldName, string value)
        {
            SetData(fieldName.ToString(), value);
        }

        #endregion
    }
    internal class RDS
    {
        internal static string[] Definition()
        {
            // Same field list as RIS. Only the tag differs, and the field order here is the column
            // order.
            string[] rds = new string[] 
            { 
                "RDS",
                "State",                    //eRDS.State
                "PayerStateNumber",         //eRDS.PayerStateNumber
                "TaxableAmount",            //eRDS.TaxableAmount
                "TaxWithheld",              //eRDS.TaxWithheld

            };
            return rds;
        }

    }

}
