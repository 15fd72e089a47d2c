namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// Holds one line of printer output: a line number, its text and its format options.
    /// </summary>
    public class OposPrinterFormat
    {
        public int LineNumber { get; set; }
        public string Text { get; set; }
        public string FormatOptions { get; set; }
    }
}
