/*
 * Describes one inconsistency from validating a cash movement of an order as an immutable value
 * over a description, an error code and a kind. Equals compares all three, and GetHashCode mixes
 * the same three, so equal instances hash alike.
 */
using System;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado : global::System.IEquatable<GetOrderById_GetOrderById_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado>, IGetOrderById_GetOrderById_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado, IGetOrderById_GetOrderById_MovimientoCaja_EstadoValidar_ListaInconsistencias, IInfoEstadoCore
    {
        /// <summary>
        /// No validation is done: descripcion may be null, and errorCode accepts any int.
        /// </summary>
        public GetOrderById_GetOrderById_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado(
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
        /// Ordered checks: null, then same reference, then identical runtime type, then the three
        /// fields.
        /// </summary>
        public virtual bool Equals(GetOrderById_GetOrderById_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado? other)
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

            // Descripcion uses ordinal, case-sensitive comparison, with null matching only null;
            // Tipo compares by enum value.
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

            // The preceding GetType check guarantees this cast succeeds.
            return Equals((GetOrderById_GetOrderById_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Example: Descripcion null keeps 5, ErrorCode 3 gives 5 ^ 1191 = 1186, and a Tipo
                // with underlying value 0 leaves 1186.
                var hash = 5;
                hash ^= 397 * (Descripcion is not null ? Descripcion.GetHashCode() : 0);
                hash ^= 397 * ErrorCode.GetHashCode();
                hash ^= 397 * Tipo.GetHashCode();

                return hash;
            }
        }
    }
}
