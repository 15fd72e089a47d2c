namespace EvvaRex.Modelos.Shared.Api
{
    /// <summary>
    /// Request to add, change or remove one line of a document: the line, the field the user
    /// changed and the caller's credentials.
    /// </summary>
    public class ItemModel
    {
        public string Creds { get; set; }
        public AppDocument.DocumentoDetalleBase DetalleBase { get; set; }
        /// <summary>
        /// Name of the field the user changed, so the server recalculates from it.
        /// </summary>
        public string NombreCampoQueCambia { get; set; }
        public bool EsAlojamiento { get; set; }
    }
}
