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
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        ModoSigno = 4,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        Factura = 5,
    }
}
