namespace EvvaRex.FileManager
{
    /// <summary>
    /// Text helpers of the file manager.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// The last <paramref name="length"/> characters, or the whole text when it is shorter:
        /// "reporte.frx.xml".GetLast(8) gives ".frx.xml".
        /// </summary>
        public static string GetLast(this string text, int length)
        {
            if (text == null || text.Length <= length)
                return text;
            return text.Substring(text.Length - length);
        }
    }
}
