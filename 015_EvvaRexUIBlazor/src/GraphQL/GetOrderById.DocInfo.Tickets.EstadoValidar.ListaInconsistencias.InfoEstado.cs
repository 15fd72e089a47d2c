/*
 * Represents one inconsistency reported for a ticket's validation, immutable and compared by value
 * over its description, error code and kind. Two instances with the same three values are equal
 * and hash the same.
 */
using System;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado : global::System.IEquatable<GetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado>, IGetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado, IGetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar_ListaInconsistencias, IInfoEstadoCore
    {
        /// <summary>
        /// Values are taken as given: descripcion may be null, and errorCode has no range check.
        /// </summary>
        public GetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado(
            string? descripcion,
            int errorCode,
            global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }

        public string? Descripcion { get; }

        public int ErrorCode { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        /// <summary>
        /// The exact GetType comparison keeps equality symmetric between this class and any
        /// subclass.
        /// </summary>
        public virtual bool Equals(GetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado? other)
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

            // A null description matches only a null description; otherwise string.Equals applies,
            // which is ordinal and case-sensitive.
            return ((Descripcion is null && other.Descripcion is null) || Descripcion is not null && Descripcion.Equals(other.Descripcion)) && ErrorCode.Equals(other.ErrorCode) && Tipo.Equals(other.Tipo);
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

            // Safe to cast here, since the runtime type was verified to match this class exactly.
            return Equals((GetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Example: Descripcion null leaves 5, ErrorCode 1 gives 5 ^ 397 = 392, and a Tipo
                // whose underlying value is 0 leaves 392.
                var hash = 5;
                hash ^= 397 * (Descripcion is not null ? Descripcion.GetHashCode() : 0);
                hash ^= 397 * ErrorCode.GetHashCode();
                hash ^= 397 * Tipo.GetHashCode();

                return hash;
            }
        }
    }
}
