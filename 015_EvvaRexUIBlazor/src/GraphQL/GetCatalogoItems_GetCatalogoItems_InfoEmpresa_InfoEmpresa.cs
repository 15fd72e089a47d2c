/*
 * Holds the identity and contact strings of one company as an immutable object with value-based
 * equality. The constructor takes an integer id and eight strings. Seven of the strings are
 * declared nullable, and the code also null-guards the two that are not. The typed Equals compares
 * all nine fields in declaration order. The object overload checks null, reference and type first,
 * then delegates. GetHashCode folds in the id and every non-null string, so objects that Equals
 * calls equal share a hash.
 */
using System;
using StrawberryShake;
using System.Text.Json;
using System.Runtime.CompilerServices;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Implementing these two interfaces lets consumers typed to either one receive this instance.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetCatalogoItems_GetCatalogoItems_InfoEmpresa_InfoEmpresa 
        : global::System.IEquatable<GetCatalogoItems_GetCatalogoItems_InfoEmpresa_InfoEmpresa>
        , IGetCatalogoItems_GetCatalogoItems_InfoEmpresa_InfoEmpresa
        , IGetCatalogoItems_GetCatalogoItems_InfoEmpresa
    {
        /// <summary>
        /// Every argument is stored exactly as passed, with no trimming, validation or defaulting.
        /// An empty string stays empty and a null stays null.
        /// </summary>
        public GetCatalogoItems_GetCatalogoItems_InfoEmpresa_InfoEmpresa(
            global::System.Int32 intIdEmpresa,
            global::System.String strRazonSocial,
            global::System.String nombreComercial,
            global::System.String? logoBase64,
            global::System.String? strNit,
            global::System.String? strDireccion,
            global::System.String? strtelefono,
            global::System.String? strEmail,
            global::System.String? webSite)
        {
            IntIdEmpresa = intIdEmpresa;
            StrRazonSocial = strRazonSocial;
            NombreComercial = nombreComercial;
            LogoBase64 = logoBase64;
            StrNit = strNit;
            StrDireccion = strDireccion;
            Strtelefono = strtelefono;
            StrEmail = strEmail;
            WebSite = webSite;
        }

        public global::System.Int32 IntIdEmpresa { get; }

        public global::System.String StrRazonSocial { get; }

        public global::System.String NombreComercial { get; }

        public global::System.String? LogoBase64 { get; }

        public global::System.String? StrNit { get; }

        public global::System.String? StrDireccion { get; }

        public global::System.String? Strtelefono { get; }

        public global::System.String? StrEmail { get; }

        public global::System.String? WebSite { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_InfoEmpresa_InfoEmpresa? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The exact runtime type must match; derived types are never equal to this class.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // IntIdEmpresa is checked first, so a differing id returns false before any string is
            // looked at. Each string is equal when both sides are null, and unequal when only one
            // side is. Otherwise it uses ordinal, case-sensitive string.Equals, so "Abc" and "abc"
            // differ. The && chain stops at the first mismatch.
            return object.Equals(IntIdEmpresa, other.IntIdEmpresa) && (StrRazonSocial == null && other.StrRazonSocial == null || StrRazonSocial != null && StrRazonSocial.Equals(other.StrRazonSocial)) && (NombreComercial == null && other.NombreComercial == null || NombreComercial != null && NombreComercial.Equals(other.NombreComercial)) && (LogoBase64 == null && other.LogoBase64 == null || LogoBase64 != null && LogoBase64.Equals(other.LogoBase64)) && (StrNit == null && other.StrNit == null || StrNit != null && StrNit.Equals(other.StrNit)) && (StrDireccion == null && other.StrDireccion == null || StrDireccion != null && StrDireccion.Equals(other.StrDireccion)) && (Strtelefono == null && other.Strtelefono == null || Strtelefono != null && Strtelefono.Equals(other.Strtelefono)) && (StrEmail == null && other.StrEmail == null || StrEmail != null && StrEmail.Equals(other.StrEmail)) && (WebSite == null && other.WebSite == null || WebSite != null && WebSite.Equals(other.WebSite));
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

            // The cast cannot fail here because the type check above has already matched.
            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_InfoEmpresa_InfoEmpresa)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // The hash starts at 5, and each field hash is multiplied by 397 and XORed in.
                // Null strings are skipped, so they add nothing. For example, IntIdEmpresa 1 with
                // every string null gives 5 ^ 397 = 392. unchecked lets the products wrap on
                // overflow.
                var hashCode = 5;
                hashCode ^= 397 * IntIdEmpresa.GetHashCode();
                if (StrRazonSocial is not null) hashCode ^= 397 * StrRazonSocial.GetHashCode();
                if (NombreComercial is not null) hashCode ^= 397 * NombreComercial.GetHashCode();
                if (LogoBase64 is not null) hashCode ^= 397 * LogoBase64.GetHashCode();
                if (StrNit is not null) hashCode ^= 397 * StrNit.GetHashCode();
                if (StrDireccion is not null) hashCode ^= 397 * StrDireccion.GetHashCode();
                if (Strtelefono is not null) hashCode ^= 397 * Strtelefono.GetHashCode();
                if (StrEmail is not null) hashCode ^= 397 * StrEmail.GetHashCode();
                if (WebSite is not null) hashCode ^= 397 * WebSite.GetHashCode();
                return hashCode;
            }
        }
    }
}
