/*
 * Describes one inconsistency found while validating an order's detail as an immutable value made
 * of a text, a numeric error code and a kind. Equals and GetHashCode both use all three fields,
 * which makes the object usable as a key or a set member.
 */
using System;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado : global::System.IEquatable<GetOrderById_GetOrderById_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado>, IGetOrderById_GetOrderById_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado, IGetOrderById_GetOrderById_Detalle_EstadoValidar_ListaInconsistencias, IInfoEstadoCore
    {
        /// <summary>
        /// All three values are stored unchecked, so a null descripcion is allowed and treated as
        /// equal only to another null.
        /// </summary>
        public GetOrderById_GetOrderById_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado(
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

        public virtual bool Equals(GetOrderById_GetOrderById_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado? other)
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

            // The description compares ordinally and case-sensitively. ErrorCode and Tipo compare
            // by value, with Tipo compared through the enum's underlying value.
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

            return Equals((GetOrderById_GetOrderById_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Example: a null Descripcion adds 0 and leaves 5, then ErrorCode 2 gives 5 ^ 794
                // = 799, and a Tipo whose underlying value is 0 adds 0, so the result is 799.
                var hash = 5;
                hash ^= 397 * (Descripcion is not null ? Descripcion.GetHashCode() : 0);
                hash ^= 397 * ErrorCode.GetHashCode();
                hash ^= 397 * Tipo.GetHashCode();

                return hash;
            }
        }
    }
}
