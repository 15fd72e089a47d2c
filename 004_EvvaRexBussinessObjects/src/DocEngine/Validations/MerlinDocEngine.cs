using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Engine-wide checks on the items of a document line.
    /// </summary>
    public static class MerlinDocEngine
    {
        /// <summary>
        /// Only an item that keeps inventory has a cost for the engine to process.
        /// </summary>
        public static bool CanProcess(Merlin_ConceptosFacturacion item) => item != null && item.BitControlInventario;
    }
}
