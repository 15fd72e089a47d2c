/*
 * Lists spreadsheet number format ids, held as strings, grouped by whether they mark a cell as a
 * date, a plain number or a time.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public static class ExcelConstants
    {
        public static string[] DatesNumberFormatIds = new string[] { "14", "15", "16", "17", "22", "164" };
        public static string[] NumericNumberFormatIds = new string[] { "1", "2", "3", "4", "9", "10" };
        public static string[] TimeNumberFormatIds = new string[] { "45", "46", "47" };
    }
}
