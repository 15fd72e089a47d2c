/*
 * Represents one link between an order document, a transaction and a condition as an immutable
 * value, with the condition item nested inside it. Values enter only through the constructor.
 * Equals and GetHashCode cover all four properties, and the nested item is compared and hashed
 * through its own members.
 */
using System;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Implementing the parent condition interface as well as its own interface lets code that
    /// holds the parent type receive this object directly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido : global::System.IEquatable<GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido>, IGetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido, IGetOrderById_GetOrderById_Detalle_Condiciones, IMerlin_BR_Condiciones_x_PedidoCore
    {
        /// <summary>
        /// strIdDocumento is declared non-nullable, but nothing here rejects null, which is why
        /// Equals and GetHashCode still check it for null.
        /// </summary>
        public GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido(
            string strIdDocumento,
            decimal numIdTransaccion,
            int intIdCondicion,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item merlin_BR_Condiciones_Item)
        {
            StrIdDocumento = strIdDocumento;
            NumIdTransaccion = numIdTransaccion;
            IntIdCondicion = intIdCondicion;
            Merlin_BR_Condiciones_Item = merlin_BR_Condiciones_Item;
        }

        public string StrIdDocumento { get; }

        public decimal NumIdTransaccion { get; }

        public int IntIdCondicion { get; }

        public IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item? Merlin_BR_Condiciones_Item { get; }

        /// <summary>
        /// The checks are ordered: null first, then reference identity as a shortcut, then exact
        /// runtime type, and only after that the field-by-field comparison.
        /// </summary>
        public virtual bool Equals(GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // NumIdTransaccion is a decimal, so amounts that are equal but differ in scale, such
            // as 10.0 and 10.00, compare equal here and also produce the same hash.
            return ((StrIdDocumento is null && other.StrIdDocumento is null) || StrIdDocumento is not null && StrIdDocumento.Equals(other.StrIdDocumento)) && NumIdTransaccion.Equals(other.NumIdTransaccion) && IntIdCondicion.Equals(other.IntIdCondicion) && ((Merlin_BR_Condiciones_Item is null && other.Merlin_BR_Condiciones_Item is null) || Merlin_BR_Condiciones_Item is not null && Merlin_BR_Condiciones_Item.Equals(other.Merlin_BR_Condiciones_Item));
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            // The cast can't fail, because the exact runtime type was matched just above.
            return Equals((GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Every term uses the same factor and XOR, so the order of these lines doesn't
                // change the result. A null StrIdDocumento adds 0 and leaves the seed at 5;
                // IntIdCondicion 1 then turns 5 into 5 ^ 397 = 392.
                var hash = 5;
                hash ^= 397 * (StrIdDocumento is not null ? StrIdDocumento.GetHashCode() : 0);
                hash ^= 397 * NumIdTransaccion.GetHashCode();
                hash ^= 397 * IntIdCondicion.GetHashCode();
                hash ^= 397 * (Merlin_BR_Condiciones_Item is not null ? Merlin_BR_Condiciones_Item.GetHashCode() : 0);

                return hash;
            }
        }
    }
}
