/*
 * Header model grouping a latest entry, a list of entries, order header data and the detail lines
 * of type InfoLiquidarAlquiler.
 */
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Demanda
{
    using Shared.Base;
    using EvvaRex.Modelos.Shared.Transaccional;
    public class InfoLiquidarAlquilerHeader : BaseModel
    {

        /// <summary>
        /// Kept separately from LiquidacionesPorFecha; nothing here ensures it is one of that
        /// list's items.
        /// </summary>
        EvvaRex_DocumentosReferenciados _UltimaLiquidacionPorFecha;
        public EvvaRex_DocumentosReferenciados UltimaLiquidacionPorFecha
        {
            get { return _UltimaLiquidacionPorFecha; }
            set { SetProperty(ref _UltimaLiquidacionPorFecha, value); }
        }

        /// <summary>
        /// A plain List, so adding or removing items raises no change notification; only assigning
        /// a new list goes through SetProperty.
        /// </summary>
        List<EvvaRex_DocumentosReferenciados> _LiquidacionesPorFecha;
        public List<EvvaRex_DocumentosReferenciados> LiquidacionesPorFecha
        {
            get { return _LiquidacionesPorFecha; }
            set { SetProperty(ref _LiquidacionesPorFecha, value); }
        }

        Merlin_MovimientoDocumentos_Pedidos_Enc _InfoPedido;
        public Merlin_MovimientoDocumentos_Pedidos_Enc InfoPedido
        {
            get { return _InfoPedido; }
            set { SetProperty(ref _InfoPedido, value); }
        }

        AsyncObservableCollection<InfoLiquidarAlquiler> _Detalle;
        public AsyncObservableCollection<InfoLiquidarAlquiler> Detalle
        {
            get { return _Detalle; }
            set { SetProperty(ref _Detalle, value); }
        }
    }
}
