using System;
using System.Text;

namespace Sage.MINOVIO.AatrixIntegration.AUF_Records 
{
	/// <summary>
	/// Represents the 'DAT' (Date) record required as part of the Aatrix AUF file.
	/// </summary>
	public class DAT
	{  
		/// <summary>
		/// Optional fields start empty, so GetRecord writes an empty column rather than a null when
		/// they are never set.
		/// </summary>
		private string _year = string.Empty;
        private string _quarter = string.Empty;
        private string _month = string.Empty;
        private string _firstDate = string.Empty;
		private string _lastDate = string.Empty;

        /// <summary>
        /// Constructor with mandatory parameters
        /// All dates are in the format mm/dd/yyyy.
        /// </summary>
		/// <param name="year">Must be a valid year format, i.e. 2007</param>
		/// <param name="firstDate">The first date for the filter.</param>
        /// <param name="lastDate">The last date for the filter.</param>
		public DAT(int year, string firstDate, string lastDate)
		{
			// Years before 1990 are rejected; 1990 itself passes.
			if (year < 1990)
			{
				throw new ArgumentOutOfRangeException("year", "Invalid year: must be greater than 1990");
			}
            // Only the shape of each date is checked. It must be exactly 10 characters, with the
            // first slash at index 2 and the last at index 5, as in mm/dd/yyyy. The digits are not
            // checked.
            if (firstDate.Length != 10 || lastDate.Length != 10)
            {
                throw new ArgumentOutOfRangeException("firstDate;lastDate", "Invalid date: must be 10 characters.");
            }
            if ((firstDate.IndexOf("/") != 2) || (firstDate.LastIndexOf("/") != 5) ||
                (lastDate.IndexOf("/") != 2) || (lastDate.LastIndexOf("/") != 5))
            {
                throw new ArgumentOutOfRangeException("firstDate;lastDate", "Invalid date: must be formatted as 'mm/dd/yyyy'."); 
            }
            // Stored as plain decimal text, so 2007 becomes "2007".
            _year = year.ToString();
            _firstDate = firstDate;
            _lastDate = lastDate;
		}
		
        /// <summary>
        /// Sets the optional month value of the DAT record.
        /// </summary>
        /// <param name="month">A value between 1-12</param>
        public void SetMonth(int month)
        {
            if (month < 1 || month > 12)
            {
                throw new ArgumentOutOfRangeException("month", "Invalid month: must be a number between 1 and 12.");
            }
            // Not zero-padded, so 3 is written as "3".
            _month = month.ToString();
        }

        /// <summary>
        /// Sets the optional quarter value for the DAT record.
        /// </summary>
        /// <param name="quarter">A value between 1-4</param>
        public void SetQuarter(int quarter)
        {
            if(quarter < 1 || quarter > 4)
            {
                throw new ArgumentOutOfRangeException("quarter", "Invalid quarter: must be a number between 1 and 4.");
            }
            _quarter = quarter.ToString();
        }
        
        /// <summary>
        /// Returns the correctly formatted DAT record string to be used in the Aatrix AUF file.
        /// </summary>
        /// <returns>An Aatrix DAT record string.</returns>
		public string GetRecord()
		{
			// Six tab-separated columns in fixed order, with no trailing tab. With year 2007 and
			// no quarter or month set, the record starts "DAT\t2007\t\t\t" and is followed by the
			// two dates.
			StringBuilder sb = new StringBuilder();
			sb.Append("DAT\t");
			sb.Append(_year + "\t");
			sb.Append(_quarter + "\t");
			sb.Append(_month + "\t");
			sb.Append(_firstDate + "\t");
			sb.Append(_lastDate);
			return sb.ToString();
		}
	}
}
