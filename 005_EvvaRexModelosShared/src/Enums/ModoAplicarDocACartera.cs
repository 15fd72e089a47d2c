namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// En Caso de cumplir los requerimientos de inclusión en cartera, en donde es requerido?
    /// </summary>
    public enum ModoAplicarDocACartera
    {
        /// <summary>
        /// Zero is Ninguno, so an unset field means the document is not applied to receivables.
        /// </summary>
        Ninguno = 0,
        DocumentoFuenteCausacion,
        Abono,
        ModificarCausacion,
        ModoSigno = 4,
        Factura = 5,
    }
}
