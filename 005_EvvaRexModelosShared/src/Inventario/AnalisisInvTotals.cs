/*
 * Holds the totals of an inventory analysis as four bindable decimals, stored as given rather than
 * computed here.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Inventario
{
    public class AnalisisInvTotals : BaseModel
    {
        decimal _TotalCantidad;
        decimal _TotalCosto;
        decimal _PromedioCostoUnitario;
        /// <summary>
        /// A count, yet kept as decimal like the other totals.
        /// </summary>
        decimal _CantidadTransacciones;

        public decimal TotalCantidad { get => _TotalCantidad; set => SetProperty(ref _TotalCantidad, value); }
        public decimal TotalCosto { get => _TotalCosto; set => SetProperty(ref _TotalCosto, value); }
        /// <summary>
        /// Stored, so it does not follow later changes to TotalCosto or TotalCantidad.
        /// </summary>
        public decimal PromedioCostoUnitario { get => _PromedioCostoUnitario; set => SetProperty(ref _PromedioCostoUnitario, value); }
        public decimal CantidadTransacciones { get => _CantidadTransacciones; set => SetProperty(ref _CantidadTransacciones, value); }
    }
}
