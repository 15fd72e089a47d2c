using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Printing
{
    /// <summary>
    /// One printed line of a document: an item line of an invoice or delivery note, or a crossed
    /// document of a treasury receipt.
    /// </summary>
    public class DocumentoDetalle
    {
        public decimal NumIdConcepto { get; set; }
        public string StrObservacionConcepto { get; set; }
        public decimal NumCantidad { get; set; }
        public string StrCodigoUM { get; set; }
        public decimal NumValorFacturacionDigitado { get; set; }
        public decimal TasaImpuesto { get; set; }
        public decimal NumValor { get; set; }
        public decimal NumValorBruto { get; set; }
        public decimal NumCantidadObsequio { get; set; }
        public string StrIdCr_Db { get; set; }
        public decimal NumDocumentonumero { get; set; }
        public string IdProduccionComanda { get; set; }
        /// <summary>
        /// Production materials of the line, filled only for lines with a production order.
        /// </summary>
        public ObservableCollection<FacturaDetalleMateriales> Materiales { get; set; } = new ObservableCollection<FacturaDetalleMateriales>();
    }
}
