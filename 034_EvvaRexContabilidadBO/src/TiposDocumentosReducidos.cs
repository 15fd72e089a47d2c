namespace EvvaRex.ContabilidadBO
{
    /// <summary>
    /// Lengths of the reduced document ids (prefix and zero-padded number) by their use.
    /// ContActividad is the cross id of the accounting documents: 9, the length that 004's
    /// ContabFuncs.IdDocCruceContable gives the same id.
    /// </summary>
    public enum TiposDocumentosReducidos
    {
        ContActividad = 9,
    }
}
