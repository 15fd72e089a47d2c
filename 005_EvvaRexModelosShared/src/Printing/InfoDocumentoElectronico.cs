using System;

namespace EvvaRex.Modelos.Shared.Printing
{
    /// <summary>
    /// Electronic-invoice data printed at the foot of a receipt.
    /// </summary>
    public class InfoDocumentoElectronico
    {
        public string UUIDDocElectronico { get; set; }
        /// <summary>
        /// Null while the document has not been sent to the DIAN.
        /// </summary>
        public DateTime? FechaEnvioDian { get; set; }
        public string UrlQrCode { get; set; }
        public string ModoFacturacionElectronica { get; set; }
        public string NombreSoftwareFacturacionElectronica { get; set; }
        public string StrNitRepresentanteLegal { get; set; }
        public string StrRepresentanteLegal { get; set; }
        public string InfoProveedorSoftware { get; set; }
    }
}
