/*
 * Holds one condition as an immutable object. It has two integer ids, a text, a validity flag and
 * a nested EstadoValidar object typed by an interface. The constructor sets all five. Equality is
 * value-based: the typed Equals compares the scalar fields directly and defers to EstadoValidar's
 * own Equals for the nested object. The object overload delegates after its own checks.
 * GetHashCode likewise folds in the nested object's hash.
 */
using System;
using StrawberryShake;
using System.Text.Json;
using System.Runtime.CompilerServices;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Through these three interfaces the same instance can be handed to code expecting any of
    /// them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_Merlin_BR_Condiciones_Item 
        : global::System.IEquatable<GetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_Merlin_BR_Condiciones_Item>
        , IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_Merlin_BR_Condiciones_Item
        , IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones
        , IMerlin_BR_Condiciones_ItemCore
    {
        /// <summary>
        /// estadoValidar accepts any implementation of its interface. The same object reference is
        /// held, so changes visible through that object are visible here too.
        /// </summary>
        public GetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_Merlin_BR_Condiciones_Item(
            global::System.Int32 intIdCondicion,
            global::System.Int32 intIdGrupoCondiciones,
            global::System.String strCondicion,
            global::System.Boolean isValid,
            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar estadoValidar)
        {
            IntIdCondicion = intIdCondicion;
            IntIdGrupoCondiciones = intIdGrupoCondiciones;
            StrCondicion = strCondicion;
            IsValid = isValid;
            EstadoValidar = estadoValidar;
        }

        public global::System.Int32 IntIdCondicion { get; }

        public global::System.Int32 IntIdGrupoCondiciones { get; }

        public global::System.String StrCondicion { get; }

        public global::System.Boolean IsValid { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_Merlin_BR_Condiciones_Item? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Requires the exact runtime type, so derived instances never compare equal.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // StrCondicion compares ordinally and case-sensitively. EstadoValidar is compared with
            // its own Equals, dispatched on its runtime type, so how deeply it is compared depends
            // on that implementation. Two null values count as equal, and one null does not.
            return object.Equals(IntIdCondicion, other.IntIdCondicion) && object.Equals(IntIdGrupoCondiciones, other.IntIdGrupoCondiciones) && (StrCondicion == null && other.StrCondicion == null || StrCondicion != null && StrCondicion.Equals(other.StrCondicion)) && object.Equals(IsValid, other.IsValid) && (EstadoValidar == null && other.EstadoValidar == null || EstadoValidar != null && EstadoValidar.Equals(other.EstadoValidar));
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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_Merlin_BR_Condiciones_Item)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // Null StrCondicion and null EstadoValidar are skipped. IsValid adds 397 when
                // true. EstadoValidar's hash must agree with its Equals, or equal conditions could
                // land in different hash buckets.
                var hashCode = 5;
                hashCode ^= 397 * IntIdCondicion.GetHashCode();
                hashCode ^= 397 * IntIdGrupoCondiciones.GetHashCode();
                if (StrCondicion is not null) hashCode ^= 397 * StrCondicion.GetHashCode();
                hashCode ^= 397 * IsValid.GetHashCode();
                if (EstadoValidar is not null) hashCode ^= 397 * EstadoValidar.GetHashCode();
                return hashCode;
            }
        }
    }
}
