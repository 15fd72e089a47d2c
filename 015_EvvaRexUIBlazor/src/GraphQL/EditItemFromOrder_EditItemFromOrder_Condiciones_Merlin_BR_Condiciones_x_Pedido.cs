/*
 * Holds the four values of one result object as an immutable value. The constructor sets four
 * get-only properties once. The two Equals overloads and GetHashCode compare and hash exactly
 * those four values. Callers can hold the object through any of its three interfaces, but
 * comparison always runs on this concrete type.
 */
namespace EvvaRex.UI.Blazor.GraphQL;

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
public class EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_x_Pedido
    : global::System.IEquatable<EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_x_Pedido>
    , IEditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_x_Pedido
    , IEditItemFromOrder_EditItemFromOrder_Condiciones
    , IMerlin_BR_Condiciones_x_PedidoCore
{
    /// <summary>
    /// Stores each argument as given with no checks, so a null string or a null nested item is
    /// accepted. Equals and GetHashCode handle those nulls later.
    /// </summary>
    public EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_x_Pedido(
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

    public IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item Merlin_BR_Condiciones_Item { get; }

    /// <summary>
    /// Guards run in order: null, then the same reference, then the exact runtime type. A
    /// derived-class instance never equals this class, even with identical values.
    /// </summary>
    public virtual bool Equals(EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_x_Pedido? other)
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

        // Stops at the first mismatch. The string uses case-sensitive ordinal string.Equals, and
        // decimals compare by value, so 10m and 10.00m match.
        return (StrIdDocumento is null && other.StrIdDocumento is null || StrIdDocumento is not null && StrIdDocumento.Equals(other.StrIdDocumento)) &&
            NumIdTransaccion.Equals(other.NumIdTransaccion) &&
            IntIdCondicion.Equals(other.IntIdCondicion) &&
            (Merlin_BR_Condiciones_Item is null && other.Merlin_BR_Condiciones_Item is null || Merlin_BR_Condiciones_Item is not null && Merlin_BR_Condiciones_Item.Equals(other.Merlin_BR_Condiciones_Item));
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

        return Equals((EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_x_Pedido)obj);
    }

    /// <summary>
    /// Starts at 5 and XORs in 397 times each value's hash, and unchecked lets the multiply wrap.
    /// For example, IntIdCondicion = 2 adds 397 * 2 = 794, turning a running 5 into 799.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hashCode = 5;

            if (StrIdDocumento is not null)
            {
                hashCode ^= 397 * StrIdDocumento.GetHashCode();
            }

            hashCode ^= 397 * NumIdTransaccion.GetHashCode();
            hashCode ^= 397 * IntIdCondicion.GetHashCode();

            if (Merlin_BR_Condiciones_Item is not null)
            {
                hashCode ^= 397 * Merlin_BR_Condiciones_Item.GetHashCode();
            }

            return hashCode;
        }
    }
}
