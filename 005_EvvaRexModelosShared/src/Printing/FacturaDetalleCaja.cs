namespace EvvaRex.Modelos.Shared.Printing
{
    /// <summary>
    /// A cash movement of a printed document: payment ("D") or change ("C").
    /// </summary>
    public class FacturaDetalleCaja
    {
        public string StrDescripcionMedioPago { get; set; }
        public decimal NumValor { get; set; }
        public string StrIdCr_Db { get; set; }
        public string StrUsuaRiocrea { get; set; }
    }
}
