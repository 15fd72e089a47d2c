namespace EvvaRex.Modelos.Shared.Engine
{
    /// <summary>
    /// Whether totals are computed automatically or manually.
    /// </summary>
    public enum ModoTotalizar
    {
        Automatico, 
        Manual,
        // members the document engine (EngineFuncs) uses
        EnEstaTransaccion
    }
}
