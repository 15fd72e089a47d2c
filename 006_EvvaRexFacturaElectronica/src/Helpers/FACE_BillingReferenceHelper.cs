/*
 * Builds the UBL billing reference that points a note to the document in
 * Documento.DocInfo.DocumentoReferencia. Both methods choose the UUID scheme name the same way:
 * "CUDS-SHA384" when the type is DocumentoSoporte and "CUFE-SHA384" otherwise. Each returns a
 * one-element list. GetBillingReferences fills only InvoiceDocumentReference, while
 * GetCreditNoteBillingReferences fills both InvoiceDocumentReference and
 * CreditNoteDocumentReference with the same id, UUID and date.
 */
using EvvaRex.Modelos.Shared.FACE;
using System.Collections.Generic;
using UblSharp.CommonAggregateComponents;


namespace EvvaRex.FacturaElectronica.Helpers
{
    /// <summary>
    /// Helper para generar los BillingReference en una nota crédito o débito.
    /// </summary>
    public class FACE_BillingReferenceHelper
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="doc">Documento a revisar.</param>
        public FACE_BillingReferenceHelper(IFaceDoc doc)
        {
            // The document is stored in a public settable property, so it can be replaced between
            // calls.
            Documento = doc;
        }

        /// <summary>
        /// Documento a revisar.
        /// </summary>
        public IFaceDoc Documento { get; set; }

        /// <summary>
        /// Método para construir el billing reference de una nota letra externa.
        /// </summary>
        /// <returns></returns>
        public List<UblSharp.CommonAggregateComponents.BillingReferenceType> GetBillingReferences()
        {
            // For example, a document of type DocumentoSoporte gets "CUDS-SHA384", and any other
            // type gets "CUFE-SHA384".
            string tipoDoc = Documento.TipoDocumento == FACE_TipoDocumento.DocumentoSoporte ? "CUDS-SHA384" : "CUFE-SHA384";
            // Every reference field is read from this object, so it must not be null when the
            // method is called.
            var infoRef = Documento.DocInfo.DocumentoReferencia;
            // Only InvoiceDocumentReference is set; the referenced id is built from the number and
            // the prefix by FaceFuncsGen.GetDocumentId.
            return new List<BillingReferenceType>
            {
                new BillingReferenceType
                {
                    // The UUID value is the referenced document's FaceUUID and the issue date is
                    // its DatFechaDocumento.
                    InvoiceDocumentReference = new DocumentReferenceType
                    {
                        ID = FaceFuncsGen.GetDocumentId(infoRef.NumDocumentonumero, infoRef.StrPrefijoDocumento),
                        UUID = new UblSharp.UnqualifiedDataTypes.IdentifierType
                        {
                            Value = infoRef.FaceUUID,
                            schemeName = tipoDoc
                        },
                        IssueDate = infoRef.DatFechaDocumento
                    }
                }
            };
        }

        /// <summary>
        /// Método para construir el billing reference de una nota crédito o débito.
        /// </summary>
        /// <returns></returns>
        public List<UblSharp.CommonAggregateComponents.BillingReferenceType> GetCreditNoteBillingReferences()
        {
            // The scheme name is chosen exactly as in GetBillingReferences.
            string tipoDoc = Documento.TipoDocumento == FACE_TipoDocumento.DocumentoSoporte ? "CUDS-SHA384" : "CUFE-SHA384";
            // Both references below read from this single object.
            var infoRef = Documento.DocInfo.DocumentoReferencia;
            return new List<BillingReferenceType>
            {
                new BillingReferenceType
                {
                    // The invoice and credit-note references carry identical id, UUID and date, so
                    // a change to one must be mirrored in the other.
                    InvoiceDocumentReference = new DocumentReferenceType
                    {
                        ID = FaceFuncsGen.GetDocumentId(infoRef.NumDocumentonumero, infoRef.StrPrefijoDocumento),
                        UUID = new UblSharp.UnqualifiedDataTypes.IdentifierType
                        {
                            Value = infoRef.FaceUUID,
                            schemeName = tipoDoc
                        },
                        IssueDate = infoRef.DatFechaDocumento
                    },
                    CreditNoteDocumentReference = new DocumentReferenceType
                    {
                        ID = FaceFuncsGen.GetDocumentId(infoRef.NumDocumentonumero, infoRef.StrPrefijoDocumento),
                        UUID = new UblSharp.UnqualifiedDataTypes.IdentifierType
                        {
                            Value = infoRef.FaceUUID,
                            schemeName = tipoDoc
                        },
                        IssueDate = infoRef.DatFechaDocumento
                    }
                }
            };
        }
    }
}
