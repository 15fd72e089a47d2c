using EvvaRex.Modelos.Shared.Base;
using System;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Gives the movement table model the IDetalleMovimiento contract. The optional table type
    /// records which concrete table a row belongs to.
    /// </summary>
    public class MovimientoBase : Merlin_Movimientos, IDetalleMovimiento
    {
        public MovimientoBase()
        {
        }

        /// <summary>
        /// TableType is set only through this overload; the parameterless constructor leaves it at
        /// whatever Merlin_Movimientos initializes.
        /// </summary>
        public MovimientoBase(Type tableType)
        {
            TableType = tableType;
        }

        /// <summary>
        /// The line's tax collection of one tax table (Merlin_Movimientos_Impuestos,
        /// Merlin_Movimientos_Pedidos_Impuestos or Merlin_Movimientos_Novedades_Impuestos), by the
        /// table's name; null for another name or an unassigned collection.
        /// </summary>
        public object GetStuffByImpuestoType(string tipoImpuesto)
            => GetType().GetProperty(tipoImpuesto)?.GetValue(this);

        /// <summary>
        /// Sets the tax collection of that table and makes it the one Impuestos reads.
        /// </summary>
        public void SetStuffByImpuestoType(string tipoImpuesto, object impuestos)
        {
            var prop = GetType().GetProperty(tipoImpuesto);
            if (prop == null) return;
            prop.SetValue(this, impuestos);
            TableType = prop.PropertyType.GetGenericArguments().FirstOrDefault();
        }

        /// <summary>
        /// Taxes of an imported purchase invoice carried on the line (EngineFuncs.ImportarCompraAsync):
        /// withholding rates, the taxes' concept ids and the invoice's totals, discount and employee
        /// credit.
        /// </summary>
        public decimal PorcReteICAVentas { get; set; }
        public decimal PorcRete { get; set; }
        public decimal? IdImpuestoICA { get; set; }
        public decimal? IdImpuestoDescuento { get; set; }
        public decimal? IdImpuesto3 { get; set; }
        public decimal? IdImpuesto4 { get; set; }
        public decimal TotalIVA { get; set; }
        public decimal TotalRete { get; set; }
        public decimal TotalReConsumo { get; set; }
        public decimal TotalReIVA { get; set; }
        public decimal TotalReICAVentas { get; set; }
        public decimal Descuento { get; set; }
        public decimal ValorCreditoEmpleado { get; set; }

        /// <summary>
        /// Bases of those taxes, set by myAsociarPorcentajesValorNetoXItem.
        /// </summary>
        public decimal BaseParaIVA { get; set; }
        public decimal BaseParaRetencionVentas { get; set; }
        public decimal BaseParaRetencionICA { get; set; }
        public decimal BaseParaReConsumo { get; set; }
        public decimal BaseParaReIVA { get; set; }

        /// <summary>
        /// Gives each tax of the line that has a rate or a total its base: the line's net value
        /// (value less discount), and for the VAT withholding the VAT itself. A tax without rate
        /// or total keeps a base of zero.
        /// </summary>
        public void myAsociarPorcentajesValorNetoXItem()
        {
            var neto = NumValor - Descuento;
            BaseParaIVA = NumPorcentajeImpuesto.GetValueOrDefault() != 0 ? neto : 0;
            BaseParaRetencionVentas = PorcRete != 0 ? neto : 0;
            BaseParaRetencionICA = PorcReteICAVentas != 0 ? neto : 0;
            BaseParaReConsumo = TotalReConsumo != 0 ? neto : 0;
            BaseParaReIVA = TotalReIVA != 0 ? TotalIVA : 0;
        }
    
        /// <summary>
        /// The item's unit value in the foreign currency of the transaction.
        /// </summary>
        public decimal NumValorUnitarioItemME { get; set; }

        /// <summary>
        /// The order line (rental dates) of this line, when the document carries one.
        /// </summary>
        public Merlin_Movimientos_Pedidos DetailPedidos { get; set; }
    }
}
