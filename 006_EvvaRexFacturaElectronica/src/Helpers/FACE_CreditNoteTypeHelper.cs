namespace EvvaRex.FacturaElectronica.Helpers
{
    /// <summary>
    /// Clase que se encarga de generar el UblSharp.CommonAggregateComponents.CreditNoteTypeType
    /// de un documento.
    /// </summary>
    public class FACE_CreditNoteTypeHelper
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="doc">Documento para el cual se generará el UblSharp.CommonAggregateComponents.CreditNoteTypeType.</param>
        public FACE_CreditNoteTypeHelper(IFaceDoc doc)
        {
            Documento = doc;
        }

        /// <summary>
        /// Documento para el cual se generará el UblSharp.CommonAggregateComponents.CreditNoteTypeType.
        /// </summary>
        public IFaceDoc Documento { get; set; }

        /// <summary>
        /// Función para obtener el tipo de documeto de una nota crédito padre.
        /// </summary>
        /// <returns>Tipo de nota crédito en texto plano.</returns>
        public string GetCreditNoteType()
        {
            // Fixed code for credit notes; the document is not consulted.
            return "91";
        }

        /// <summary>
        /// Función para obtener el tipo de documeto de una documento soporte.
        /// </summary>
        /// <returns>Tipo de nota crédito en texto plano.</returns>
        public string GetCreditNoteTypeDocSoporte()
        {
            // Fixed code used when the credit note applies to a support document.
            return "95";
        }
    }
}
