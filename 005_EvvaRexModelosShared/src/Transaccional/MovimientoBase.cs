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
    }
}
