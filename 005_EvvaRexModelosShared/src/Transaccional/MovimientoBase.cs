using EvvaRex.Modelos.Shared.Base;
using System;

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
    }
}
