namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// One order line (live or deleted) read from the order tables together with the production
    /// centre (CEN) of its item's group, as the kitchen ticket is built from it.
    /// </summary>
    public class PedidoEnriquecido
    {
        public string StrIdDocumento { get; set; }
        public decimal NumIdConcepto { get; set; }
        public decimal NumIdTransaccion { get; set; }
        public int? IntIdTiempo { get; set; }
        public string StrObservacionConcepto { get; set; }
        public decimal NumCantidad { get; set; }
        public bool BitGenerarOPAlvender { get; set; }
        public int Version { get; set; }
        public string IdProduccion { get; set; }
        public short IntIdCEN { get; set; }
    }
}
