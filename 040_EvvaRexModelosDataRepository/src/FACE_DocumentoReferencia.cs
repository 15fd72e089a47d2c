/*
 * Identifies another document by id, prefix, number, UUID and date, so that a document can refer
 * to it.
 */
using System;

namespace EvvaRex.Modelos.DataRepository
{
    public class FACE_DocumentoReferencia
    {
        public string StrIdDocumento { get; set; }
        public string StrPrefijoDocumento { get; set; }
        public decimal NumDocumentonumero { get; set; }
        public string FaceUUID { get; set; }
        public DateTime DatFechaDocumento { get; set; }
    }
}
