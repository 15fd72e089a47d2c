/*
 * Bundles the output of one inventory analysis: detail rows, their totals and three lists of
 * movement-view rows. Each property is replaced as a whole through SetProperty.
 */
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared.Inventario
{
    public class AnalisisInvResult : BaseModel
    {
        /// <summary>
        /// Holds the detail through the IMerlin_Inv_HistoricoInventario interface, so any type
        /// implementing it can sit in the collection.
        /// </summary>
        AsyncObservableCollection<IMerlin_Inv_HistoricoInventario> _Detalle;
        AnalisisInvTotals _Totales;

        public AsyncObservableCollection<IMerlin_Inv_HistoricoInventario> Detalle { get => _Detalle; set => SetProperty(ref _Detalle, value); }
        public AnalisisInvTotals Totales { get => _Totales; set => SetProperty(ref _Totales, value); }
        /// <summary>
        /// This is a plain List, so adding or removing rows raises no change notice; only assigning
        /// a new list goes through SetProperty. The same holds for the two lists below.
        /// </summary>
        private List<Merlin_vw_Inv_HistoricoInventario_Mov> _SaldoActual;
        public List<Merlin_vw_Inv_HistoricoInventario_Mov> SaldoActual { get => _SaldoActual; set => SetProperty(ref _SaldoActual, value); }
        private List<Merlin_vw_Inv_HistoricoInventario_Mov> _HistoricoDetallado;
        public List<Merlin_vw_Inv_HistoricoInventario_Mov> HistoricoDetallado { get => _HistoricoDetallado; set => SetProperty(ref _HistoricoDetallado, value); }
        private List<Merlin_vw_Inv_HistoricoInventario_Mov> _SaldoHistorico;
        public List<Merlin_vw_Inv_HistoricoInventario_Mov> SaldoHistorico { get => _SaldoHistorico; set => SetProperty(ref _SaldoHistorico, value); }
    }
}
