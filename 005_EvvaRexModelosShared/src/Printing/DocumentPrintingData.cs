using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Printing
{
    /// <summary>
    /// Everything a POS receipt of one document prints: header, lines, cash movements, tax summary,
    /// subtotals, footer messages, electronic-invoice data, company data and the receipt format.
    /// Failures while loading it are recorded in EstadoValidar.
    /// </summary>
    public class DocumentPrintingData : BaseModel
    {
        public DocumentoEncabezado Encabezado { get; set; }
        public ObservableCollection<DocumentoDetalle> Detalle { get; set; }
        public ObservableCollection<FacturaDetalleCaja> Caja { get; set; }
        public ObservableCollection<FacturaImpuestos> ResumenImpuestos { get; set; }
        public ObservableCollection<Subtotal> Subtotales { get; set; }
        public List<Mensajes> Mensajes { get; set; }
        public InfoDocumentoElectronico InfoDocumentoElectronico { get; set; }
        public InfoEmpresa InfoEmpresa { get; set; }
        public PosPrintingFormatInfo PosPrintingFormatInfo { get; set; }
        /// <summary>
        /// Copies the document's location asks for (1 when it has none).
        /// </summary>
        public int NumeroCopiasUbicacion { get; set; }
        /// <summary>
        /// Prints the COPIA mark under the document number.
        /// </summary>
        public bool Escopia { get; set; }
    }
}
