/*
 * Describes one location as an immutable object with value-based equality. It has an integer id,
 * six optional strings and two flags named BitDomicilios and BitMostrarEnVisorMesas. The
 * constructor is the only writer. The typed Equals compares all eight fields in declaration order,
 * and the object overload delegates to it after the null, reference and exact-type checks.
 * GetHashCode combines the id, the flags and every non-null string, so equal objects produce equal
 * hashes.
 */
using System;
using StrawberryShake;
using System.Text.Json;
using System.Runtime.CompilerServices;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// The two interfaces let callers receive this object through either type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetCatalogoItems_GetCatalogoItems_Ubicaciones_Merlin_BR_Ubicaciones 
        : global::System.IEquatable<GetCatalogoItems_GetCatalogoItems_Ubicaciones_Merlin_BR_Ubicaciones>
        , IGetCatalogoItems_GetCatalogoItems_Ubicaciones_Merlin_BR_Ubicaciones
        , IGetCatalogoItems_GetCatalogoItems_Ubicaciones
    {
        /// <summary>
        /// Arguments are stored without validation. Every string may be null, and only the id and
        /// the two flags always hold a value.
        /// </summary>
        public GetCatalogoItems_GetCatalogoItems_Ubicaciones_Merlin_BR_Ubicaciones(
            global::System.Int32 intIdUbicacion,
            global::System.String? strDescripcionUbicacion,
            global::System.String? strLinkImage,
            global::System.String? strRGB_Ubi,
            global::System.Boolean bitDomicilios,
            global::System.Boolean bitMostrarEnVisorMesas,
            global::System.String? strTipoubicacion,
            global::System.String? strLinkImage2)
        {
            IntIdUbicacion = intIdUbicacion;
            StrDescripcionUbicacion = strDescripcionUbicacion;
            StrLinkImage = strLinkImage;
            StrRGB_Ubi = strRGB_Ubi;
            BitDomicilios = bitDomicilios;
            BitMostrarEnVisorMesas = bitMostrarEnVisorMesas;
            StrTipoubicacion = strTipoubicacion;
            StrLinkImage2 = strLinkImage2;
        }

        public global::System.Int32 IntIdUbicacion { get; }

        public global::System.String? StrDescripcionUbicacion { get; }

        public global::System.String? StrLinkImage { get; }

        public global::System.String? StrRGB_Ubi { get; }

        public global::System.Boolean BitDomicilios { get; }

        public global::System.Boolean BitMostrarEnVisorMesas { get; }

        public global::System.String? StrTipoubicacion { get; }

        public global::System.String? StrLinkImage2 { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_Ubicaciones_Merlin_BR_Ubicaciones? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // A derived type never equals this class, even with identical fields.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // The id is checked first. Each string counts as equal only when both sides are null
            // or both match ordinally and case-sensitively. A null and an empty string are
            // therefore not equal, and "Mesa" differs from "mesa". The chain stops at the first
            // mismatch.
            return object.Equals(IntIdUbicacion, other.IntIdUbicacion) && (StrDescripcionUbicacion == null && other.StrDescripcionUbicacion == null || StrDescripcionUbicacion != null && StrDescripcionUbicacion.Equals(other.StrDescripcionUbicacion)) && (StrLinkImage == null && other.StrLinkImage == null || StrLinkImage != null && StrLinkImage.Equals(other.StrLinkImage)) && (StrRGB_Ubi == null && other.StrRGB_Ubi == null || StrRGB_Ubi != null && StrRGB_Ubi.Equals(other.StrRGB_Ubi)) && object.Equals(BitDomicilios, other.BitDomicilios) && object.Equals(BitMostrarEnVisorMesas, other.BitMostrarEnVisorMesas) && (StrTipoubicacion == null && other.StrTipoubicacion == null || StrTipoubicacion != null && StrTipoubicacion.Equals(other.StrTipoubicacion)) && (StrLinkImage2 == null && other.StrLinkImage2 == null || StrLinkImage2 != null && StrLinkImage2.Equals(other.StrLinkImage2));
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

            // This cast is always valid because the type was already matched above.
            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_Ubicaciones_Merlin_BR_Ubicaciones)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // The hash starts at 5 and XORs in 397 times each field hash, skipping null
                // strings. For example, IntIdUbicacion 1 with all strings null and both flags
                // false gives 5 ^ 397 = 392. If both flags are true their two 397 terms cancel, so
                // the hash is again 392, although Equals tells the two apart.
                var hashCode = 5;
                hashCode ^= 397 * IntIdUbicacion.GetHashCode();
                if (StrDescripcionUbicacion is not null) hashCode ^= 397 * StrDescripcionUbicacion.GetHashCode();
                if (StrLinkImage is not null) hashCode ^= 397 * StrLinkImage.GetHashCode();
                if (StrRGB_Ubi is not null) hashCode ^= 397 * StrRGB_Ubi.GetHashCode();
                hashCode ^= 397 * BitDomicilios.GetHashCode();
                hashCode ^= 397 * BitMostrarEnVisorMesas.GetHashCode();
                if (StrTipoubicacion is not null) hashCode ^= 397 * StrTipoubicacion.GetHashCode();
                if (StrLinkImage2 is not null) hashCode ^= 397 * StrLinkImage2.GetHashCode();
                return hashCode;
            }
        }
    }
}
