/*
 * Carries a description, a numeric error code and a Tipo value as an immutable object with
 * value-based equality. The constructor sets all three. The typed Equals compares them after the
 * null, reference and exact-type checks, and the object overload funnels into it. GetHashCode
 * handles a null description the same way Equals does, so the two stay consistent.
 */
using System;
using StrawberryShake;
using System.Text.Json;
using System.Runtime.CompilerServices;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetCatalogoItems_GetCatalogoItems_EstadoValidar_ListaInconsistencias_InfoEstado 
        : global::System.IEquatable<GetCatalogoItems_GetCatalogoItems_EstadoValidar_ListaInconsistencias_InfoEstado>
        , IGetCatalogoItems_GetCatalogoItems_EstadoValidar_ListaInconsistencias_InfoEstado
        , IGetCatalogoItems_GetCatalogoItems_EstadoValidar_ListaInconsistencias
        , IInfoEstadoCore
    {
        /// <summary>
        /// descripcion is stored as given without checks. Equals and GetHashCode below both cope
        /// with a null value even though the parameter type is non-nullable.
        /// </summary>
        public GetCatalogoItems_GetCatalogoItems_EstadoValidar_ListaInconsistencias_InfoEstado(
            global::System.String descripcion,
            global::System.Int32 errorCode,
            global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }

        public global::System.String Descripcion { get; }

        public global::System.Int32 ErrorCode { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_EstadoValidar_ListaInconsistencias_InfoEstado? other)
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

            // Two null descriptions are equal, while one null and one non-null are not. Otherwise
            // string.Equals compares ordinally and case-sensitively, so "Error" and "error"
            // differ. Tipo is compared through its own Equals.
            return (Descripcion == null && other.Descripcion == null || Descripcion != null && Descripcion.Equals(other.Descripcion)) && object.Equals(ErrorCode, other.ErrorCode) && Tipo.Equals(other.Tipo);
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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                // A null description adds nothing, which agrees with Equals treating two nulls as
                // equal. After that, ErrorCode 10 contributes 3970, and Tipo contributes its own
                // hash times 397.
                if (Descripcion is not null) hashCode ^= 397 * Descripcion.GetHashCode();
                hashCode ^= 397 * ErrorCode.GetHashCode();
                hashCode ^= 397 * Tipo.GetHashCode();
                return hashCode;
            }
        }
    }
}
