namespace EvvaRex.Modelos.Shared.Printing
{
    /// <summary>
    /// A material consumed by the production order (IdProduccion) of a printed line.
    /// </summary>
    public class FacturaDetalleMateriales
    {
        public string StrDescripcionConcepto { get; set; }
        public decimal NumCantidad { get; set; }
        public string IdProduccion { get; set; }
    }
}
