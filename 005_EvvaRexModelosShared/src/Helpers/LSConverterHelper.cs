using System;
using System.Globalization;

namespace EvvaRex.Modelos.Shared.Helpers
{
    public static class LSConverterHelper
    {
        /// <summary>
        /// Round-trip "O" format, which keeps fractional seconds and the offset or kind.
        /// </summary>
        public const string FMT = "O";

        public static string DateToString(DateTime date)
        {
            //De Fecha a String
            string strDate = date.ToString(FMT);

            return strDate;
        }


        /// <summary>
        /// Any string that is not in the exact "O" form makes the parse exception propagate
        /// to the caller instead of yielding a substitute value.
        /// </summary>
        public static DateTime StringToDate(string strDate)
        {
            try
            {
                DateTime StrToDate = DateTime.ParseExact(strDate, FMT, CultureInfo.InvariantCulture);
                return StrToDate;
            }
            catch 
            {
                throw;
            }
        }
    }
}
