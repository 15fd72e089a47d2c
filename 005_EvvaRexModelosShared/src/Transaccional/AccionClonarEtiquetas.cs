namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// SoloAgregarNuevas is 0, so it is the value an unset field of this type takes.
    /// </summary>
    public enum AccionClonarEtiquetas
    {
        SoloAgregarNuevas,
        ForzarConicidenciaTotal,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        ClonarTodasPredeterminadas = 2,
        AgregarNuevas = SoloAgregarNuevas,
        ForzarCoincidencia = ForzarConicidenciaTotal,
    }
}
