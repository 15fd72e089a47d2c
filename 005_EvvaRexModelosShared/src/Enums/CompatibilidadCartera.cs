namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Receivables compatibility code of a document (column CompatibilidadCartera of
    /// Merlin_MovimientoDocumentosFacturacion_Enc and of the related-documents views). The code
    /// travels as its stored number; the callers name no member.
    /// </summary>
    public enum CompatibilidadCartera
    {
    }
}
