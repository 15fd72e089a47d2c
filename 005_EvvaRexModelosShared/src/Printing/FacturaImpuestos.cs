namespace EvvaRex.Modelos.Shared.Printing
{
    /// <summary>
    /// One row of the tax summary of a printed document: tax, rate, base and value.
    /// </summary>
    public class FacturaImpuestos
    {
        public string StrDescripcionConcepto { get; set; }
        public decimal NumTasa { get; set; }
        public decimal BaseImpuesto { get; set; }
        public decimal NumValorImpuesto { get; set; }
    }
}
