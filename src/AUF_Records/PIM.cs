/*
 * Builds one tab-separated text record whose first field is the literal PIM, from a title and
 * numeric ID given at construction plus optional setters. Description defaults to the title and
 * tax type to the ID until a setter overrides them, and GetRecord reflects whatever values are
 * current when it is called.
 */
using System.Text;

namespace Sage.MINOVIO.AatrixIntegration.AUF_Records
{
    public class PIM
    {
        string _title = string.Empty;
        string _PIM_ID = string.Empty;
        string _description = string.Empty;
        string _taxType = string.Empty;
        string _state = string.Empty;
        string _W2Locality = string.Empty;
        string _accountNumber = string.Empty;

        public PIM( string title, int PIM_ID )
        {
            _title = title;
            _PIM_ID = PIM_ID.ToString();
            _description = _title;
            _taxType = _PIM_ID;
        }

        public void SetDescription( string description )
        {
            _description = description;
        }

        public void SetTaxType( int taxType )
        {
            _taxType = taxType.ToString();
        }

        public void SetState( string state )
        {
            _state = state;
        }

        public void SetW2Locality( string locality )
        {
            _W2Locality = locality;
        }

        public void SetAccountNumber( string accountNumber )
        {
            _accountNumber = accountNumber;
        }

        public string GetRecord()
        {
            StringBuilder record = new StringBuilder();
            // Fields go in fixed order with no trailing tab: new PIM("Wages", 5) with nothing else
            // set gives PIM\tWages\t5\tWages\t5\t\t\t, and a null value concatenates as empty.
            record.Append( "PIM\t" );
            record.Append( _title + "\t" );
            record.Append( _PIM_ID + "\t" );
            record.Append( _description + "\t" );
            record.Append( _taxType + "\t" );
            record.Append( _state + "\t" );
            record.Append( _W2Locality + "\t" );
            record.Append( _accountNumber );
            return record.ToString();
        }
    } // PIM
} // Sage.MINOVIO.AatrixIntegration.AUF_Records
