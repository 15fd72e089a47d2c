/*
 * Builds a document's UBL notes from its header observation text, or returns null when that text
 * is absent or blank.
 */
using System.Collections.Generic;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_NotesHelper
    {
        public FACE_NotesHelper(IFaceDoc doc)
        {
            Documento = doc;
        }

        public IFaceDoc Documento { get; set; }

        public List<TextType> GetNotes()
        {
            // Trim turns whitespace-only text into an empty string, so the check below returns
            // null for it.
            string Note = Documento.DocInfo.EncabezadoDoc.StrObservacionDocumento?.Trim();

            List<TextType> Notes = !string.IsNullOrEmpty(Note) && !string.IsNullOrWhiteSpace(Note) ?
                FACE_CalcsHelper.StringToTextType(Note, 5000) :
                null;

            return Notes;
        }
    }
}
