/*
 * Lists where a comanda print is sent: three base routes, Enviar (3), Caller (4), and LocalSystem,
 * NetworkPrint and None as aliases of the base values.
 */
namespace EvvaRex.Modelos.Shared.Printing
{
    public enum ComandaPrintDispatch
    {
        MerlinWorkstationTask,
        NetworkOrchestrator,
        SkipPrint,
        // members the document engine (EngineFuncs) uses
        Enviar,
        LocalSystem = MerlinWorkstationTask,
        NetworkPrint = NetworkOrchestrator,
        None = SkipPrint,
        Caller = 4,
    }
}
