/*
 * Stores one concept id, a sold quantity and an order number as an immutable object with
 * value-based equality. All three values arrive through the constructor and cannot change
 * afterwards. Both Equals overloads end in one field-by-field comparison. GetHashCode combines the
 * same fields, so equal instances hash alike.
 */
using System;
using StrawberryShake;
using System.Text.Json;
using System.Runtime.CompilerServices;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// The three extra interfaces let callers hold the object by any of those types while keeping
    /// this class's equality rules.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetCatalogoItems_GetCatalogoItems_EstadisticasVentas_EstadisticasVentasItem 
        : global::System.IEquatable<GetCatalogoItems_GetCatalogoItems_EstadisticasVentas_EstadisticasVentasItem>
        , IGetCatalogoItems_GetCatalogoItems_EstadisticasVentas_EstadisticasVentasItem
        , IGetCatalogoItems_GetCatalogoItems_EstadisticasVentas
        , IEstadisticasVentasItemCore
    {
        public GetCatalogoItems_GetCatalogoItems_EstadisticasVentas_EstadisticasVentasItem(
            global::System.Decimal numIdConcepto,
            global::System.Decimal cantidadVendida,
            global::System.Int32 orden)
        {
            NumIdConcepto = numIdConcepto;
            CantidadVendida = cantidadVendida;
            Orden = orden;
        }

        public global::System.Decimal NumIdConcepto { get; }

        public global::System.Decimal CantidadVendida { get; }

        public global::System.Int32 Orden { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_EstadisticasVentas_EstadisticasVentasItem? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Only an exactly matching runtime type can be equal; a subclass instance with
            // identical values returns false.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // Both decimals are compared by numeric value, so 5m equals 5.00m. Orden is compared
            // as a plain integer. Evaluation stops at the first field that differs.
            return object.Equals(NumIdConcepto, other.NumIdConcepto) && object.Equals(CantidadVendida, other.CantidadVendida) && object.Equals(Orden, other.Orden);
        }

        public override global::System.Boolean Equals(object? obj)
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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_EstadisticasVentas_EstadisticasVentasItem)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // Every field is multiplied by the same 397 before the XOR. Because of that,
                // swapping the values of NumIdConcepto and CantidadVendida leaves the hash
                // unchanged, though Equals still tells the two apart. Orden 3 contributes 1191.
                return 5 ^ 397 * NumIdConcepto.GetHashCode() ^ 397 * CantidadVendida.GetHashCode() ^ 397 * Orden.GetHashCode();
            }
        }
    }
}
