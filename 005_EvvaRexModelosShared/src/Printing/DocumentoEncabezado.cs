/*
 * Holds the header values of one printed document as settable properties. Only the due date and
 * the two third-party ids are nullable, so only those can be absent.
 */
using System;

namespace EvvaRex.Modelos.Shared.Printing
{
    /// <summary>
    /// Header of a printed document, read from merlin_vw_DocumentoGenerado_Encabezado.
    /// </summary>
    public class DocumentoEncabezado
    {
        public int IntIdModulo { get; set; }
        public string StrNombreDocumento { get; set; }
        public string StrPrefijoDocumento { get; set; }
        public decimal NumDocumentonumero { get; set; }
        public DateTime DatFechaGenera { get; set; }
        /// <summary>
        /// Null means the document has no due date; a plain DateTime would have to hold a default
        /// value instead.
        /// </summary>
        public DateTime? DatFechaVencimiento { get; set; }
        public bool BitTransaccionCredito { get; set; }
        public string StrObservacionDocumento { get; set; }
        public string TextoResolucion { get; set; }
        public string StrEstacionDeTrabajo { get; set; }
        public string StrNombreVendedor { get; set; }
        public decimal NumIdContrato { get; set; }
        public string StrNitUsuario { get; set; }
        public string StrNombreUsuario { get; set; }
        public string StrDireccion { get; set; }
        public string StrTelefono { get; set; }
        public string StrTeleFonoMoviltercero { get; set; }
        public string StrNombreMesa { get; set; }
        public string StrTipoUbicacion { get; set; }
        /// <summary>
        /// This id and NumIdTercero_POS can be null, so check HasValue before reading Value.
        /// </summary>
        public decimal? NumIdTerceroMesa { get; set; }
        public decimal? NumIdTercero_POS { get; set; }
        /// <summary>
        /// Not a column: set after reading when the document is an electronic one.
        /// </summary>
        public bool EsDocumentoElectronico { get; set; }
    }
}
