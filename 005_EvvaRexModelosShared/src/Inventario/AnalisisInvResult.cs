using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared.Inventario
{
    /// <summary>
    /// Result of an inventory analysis made of detail rows plus their totals.
    /// </summary>
    public class AnalisisInvResult : BaseModel
    {
        /// <summary>
        /// An async observable collection, so rows can be added off the UI thread while a view is
        /// bound to them.
        /// </summary>
        AsyncObservableCollection<IMerlin_Inv_HistoricoInventario> _Detalle;
        AnalisisInvTotals _Totales;

        public AsyncObservableCollection<IMerlin_Inv_HistoricoInventario> Detalle { get => _Detalle; set => SetProperty(ref _Detalle, value); }
        public AnalisisInvTotals Totales { get => _Totales; set => SetProperty(ref _Totales, value); }
    }
}
