/*
 * A plain data holder for a document's number, prefix, date, name and QR code.
 */
using System;

namespace EvvaRex.FacturaElectronica
{
    public class InfoDocForMail
    {
        public decimal NumDocumentonumero { get; set; }
        public string StrPrefijoDocumento { get; set; }
        public DateTime? DatFechaDocumento { get; set; }
        public string StrNombreDocumento { get; set; }
        public string QrCode { get; set; }
    }
}
