using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// Result of confirming or invoicing an order at a location: the location, the last invoice,
    /// the documents generated and their print data. Failures are recorded in EstadoValidar.
    /// </summary>
    public class InfoUbicacion : BaseModel
    {
        public Merlin_BR_Mesas Ubicacion { get; set; }
        public string IdUltimaFactura { get; set; }
        public List<Merlin_MovimientoDocumentosFacturacion_Enc> InfoDocumentos { get; set; }
        public List<DocumentPrintingData> InfoImpresion { get; set; }
    }
}
