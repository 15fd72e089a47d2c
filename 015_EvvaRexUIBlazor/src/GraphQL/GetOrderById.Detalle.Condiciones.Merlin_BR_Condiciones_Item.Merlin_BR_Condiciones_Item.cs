/*
 * Holds one condition item read from an order's detail conditions as an immutable value with value
 * equality. The constructor copies five values into get-only properties, and both Equals overloads
 * and GetHashCode use exactly those five, so two instances built from the same data count as equal
 * in sets and dictionaries. A nested EstadoValidar object is compared and hashed through its own
 * Equals and GetHashCode.
 */
using System;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// The class implements the item interface, its parent selection interface and the shared core
    /// interface, so code typed against any of them receives this object and reads the same five
    /// properties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item : global::System.IEquatable<GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item>, IGetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item, IGetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item, IMerlin_BR_Condiciones_ItemCore
    {
        /// <summary>
        /// Arguments are stored as given, with no null checks, so a null estadoValidar is kept and
        /// later equals only another null.
        /// </summary>
        public GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item(
            int intIdCondicion,
            int intIdGrupoCondiciones,
            string? strCondicion,
            bool isValid,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar estadoValidar)
        {
            IntIdCondicion = intIdCondicion;
            IntIdGrupoCondiciones = intIdGrupoCondiciones;
            StrCondicion = strCondicion;
            IsValid = isValid;
            EstadoValidar = estadoValidar;
        }

        public int IntIdCondicion { get; }

        public int IntIdGrupoCondiciones { get; }

        public string? StrCondicion { get; }

        public bool IsValid { get; }

        public IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar? EstadoValidar { get; }

        public virtual bool Equals(GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Comparing exact runtime types means an instance of a derived class never equals an
            // instance of this class, even with identical values.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // StrCondicion uses string.Equals, which is ordinal and case-sensitive, so "A" and "a"
            // differ; EstadoValidar defers to the nested object's own Equals.
            return IntIdCondicion.Equals(other.IntIdCondicion) && IntIdGrupoCondiciones.Equals(other.IntIdGrupoCondiciones) && ((StrCondicion is null && other.StrCondicion is null) || StrCondicion is not null && StrCondicion.Equals(other.StrCondicion)) && IsValid.Equals(other.IsValid) && ((EstadoValidar is null && other.EstadoValidar is null) || EstadoValidar is not null && EstadoValidar.Equals(other.EstadoValidar));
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

            return Equals((GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The hash starts at 5, and each field's hash is multiplied by 397 and XORed in,
                // with null counting as 0. Example: IntIdCondicion 1 gives 5 ^ 397 = 392, then
                // IntIdGrupoCondiciones 2 gives 392 ^ 794 = 658.
                var hash = 5;
                hash ^= 397 * IntIdCondicion.GetHashCode();
                hash ^= 397 * IntIdGrupoCondiciones.GetHashCode();
                hash ^= 397 * (StrCondicion is not null ? StrCondicion.GetHashCode() : 0);
                hash ^= 397 * IsValid.GetHashCode();
                hash ^= 397 * (EstadoValidar is not null ? EstadoValidar.GetHashCode() : 0);

                return hash;
            }
        }
    }
}
