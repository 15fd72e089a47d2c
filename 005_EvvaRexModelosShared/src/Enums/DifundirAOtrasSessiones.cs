namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Si is 0 and No is 1, so a default-initialised value means Si.
    /// </summary>
    public enum DifundirAOtrasSessiones
    {
        Si,
        No,
        // members the document engine (EngineFuncs) uses
        Todas,
        Confirmar,
        LasNuevas,
        PrimeraTodas = 5,
    }
}
