/*
 * Links a document identifier, a decimal transaction number and a condition id to a nested
 * condition item, as an immutable StrawberryShake GraphQL result model. Equality is by value over
 * all four fields and recurses into the nested item's own Equals, which in turn reaches its
 * validation state. GetHashCode combines the same fields, so equal results hash alike. The object
 * overload filters null, identity and type before casting.
 */
namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_x_Pedido
        : global::System.IEquatable<AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_x_Pedido>
        , IAddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_x_Pedido
        , IAddCondicionToDetalle_AddCondicionToDetalle
        , IMerlin_BR_Condiciones_x_PedidoCore
    {
        /// <summary>
        /// Arguments are assigned as given, with no null or range checks. The nested item is held
        /// by the same reference that was passed in.
        /// </summary>
        public AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_x_Pedido(
            string strIdDocumento,
            decimal numIdTransaccion,
            int intIdCondicion,
            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item merlin_BR_Condiciones_Item)
        {
            StrIdDocumento = strIdDocumento;
            NumIdTransaccion = numIdTransaccion;
            IntIdCondicion = intIdCondicion;
            Merlin_BR_Condiciones_Item = merlin_BR_Condiciones_Item;
        }
        public string StrIdDocumento { get; }

        public decimal NumIdTransaccion { get; }

        public int IntIdCondicion { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item Merlin_BR_Condiciones_Item { get; }

        public virtual bool Equals(AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_x_Pedido? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Exact runtime types must match, so a derived class never equals this one.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // The document id is compared ordinally by string.Equals. NumIdTransaccion goes
            // through object.Equals on boxed decimals, which compares numeric value, so 1.0m and
            // 1.00m count as equal.
            return
                string.Equals(StrIdDocumento, other.StrIdDocumento) &&
                Equals(NumIdTransaccion, other.NumIdTransaccion) &&
                Equals(IntIdCondicion, other.IntIdCondicion) &&
                (Merlin_BR_Condiciones_Item?.Equals(other.Merlin_BR_Condiciones_Item) ?? other.Merlin_BR_Condiciones_Item is null);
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

            return Equals((AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_x_Pedido)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Seed 5, then 397 times each field's hash XORed in. Decimals that are numerically
                // equal hash alike regardless of scale, so the hash stays consistent with the
                // Equals above.
                int hash = 5;
                if (StrIdDocumento is not null)
                {
                    hash ^= 397 * StrIdDocumento.GetHashCode();
                }
                hash ^= 397 * NumIdTransaccion.GetHashCode();
                hash ^= 397 * IntIdCondicion.GetHashCode();
                // A null StrDocumento or null nested item is skipped, so neither throws here.
                if (Merlin_BR_Condiciones_Item is not null)
                {
                    hash ^= 397 * Merlin_BR_Condiciones_Item.GetHashCode();
                }

                return hash;
            }
        }
    }
}
