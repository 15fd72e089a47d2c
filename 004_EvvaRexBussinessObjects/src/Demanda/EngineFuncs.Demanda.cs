using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Drops the credit-portfolio errors (overdue balance, credit limit) from the header, so
        /// a document whose CondicionesCarteraComoAdvertencia is set is not held back by them.
        /// </summary>
        public static void RemoverErroresCartera(EngineDocument doc)
        {
            doc.Header.EstadoValidar.RemoveError(Errors.CARTERA_VencimientoExcedido);
            doc.Header.EstadoValidar.RemoveError(Errors.CARTERA_CupoExcedido);
        }
    }
}
