using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Inventario
{
    public static partial class InvFuncs
    {
        /// <summary>
        /// Loads the serials of a document line (GetSerialesByDocTransAsync) onto the line; a line
        /// with no document or transaction gets an empty list.
        /// </summary>
        static async Task GetSerialesAsync(EngineDocument doc, IDetalleMovimiento detalle)
        {
            var seriales = await GetSerialesByDocTransAsync(detalle.StrIdDocumento, detalle.NumIdTransaccion, doc.Config.ModoProcesamiento, doc.Context);
            detalle.Merlin_Movimientos_Seriales = new ObservableCollection<Merlin_Movimientos_Seriales>(seriales ?? new System.Collections.Generic.List<Merlin_Movimientos_Seriales>());
        }
    }
}
