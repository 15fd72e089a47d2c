namespace EvvaRex.Modelos.Shared.Printing
{
    /// <summary>
    /// Published while an order's tickets are being printed, and again with IsPrinting false when
    /// printing ends.
    /// </summary>
    public class ComandaPrintStatus
    {
        public string StrIdDocumento { get; set; }
        public bool IsPrinting { get; set; }
        public string StrPrintingBy { get; set; }
    }
}
