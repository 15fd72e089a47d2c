/*
 * Identifies a referenced document by id, prefix, number, UUID and date. FACEDocInfo holds one as
 * DocumentoReferencia.
 */
using System;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public class FACE_DocumentoReferencia
    {
        public string StrIdDocumento { get; set; }
        public string StrPrefijoDocumento { get; set; }
        public Decimal NumDocumentonumero { get; set; }
        public string FaceUUID { get; set; }
        public DateTime DatFechaDocumento { get; set; }
    }
}
