/*
 * Holds one inconsistency in the top-level validation state of an AddItemToOrder result. The
 * inconsistency has a description, an error code and a Tipo value, set once in the constructor.
 * Equals compares the three values, and GetHashCode combines them, so equal data gives equal
 * objects with equal hashes regardless of object identity. The interfaces it implements let
 * callers use the object through any of the result shapes it belongs to.
 */
using System;
using System.Net.Http;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport.WebSockets;

#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AddItemToOrder_AddItemToOrder_EstadoValidar_ListaInconsistencias_InfoEstado
        : global::System.Object
        , global::System.IEquatable<AddItemToOrder_AddItemToOrder_EstadoValidar_ListaInconsistencias_InfoEstado>
        , global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder_EstadoValidar_ListaInconsistencias_InfoEstado
        , global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder_EstadoValidar_ListaInconsistencias
        , global::EvvaRex.UI.Blazor.GraphQL.IInfoEstadoCore
    {
        /// <summary>
        /// No argument is checked. A null descripcion is kept, and it counts as equal only to
        /// another null descripcion.
        /// </summary>
        public AddItemToOrder_AddItemToOrder_EstadoValidar_ListaInconsistencias_InfoEstado(string descripcion, int errorCode, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            this.Descripcion = descripcion;
            this.ErrorCode = errorCode;
            this.Tipo = tipo;
        }

        public string Descripcion { get; }

        public int ErrorCode { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_EstadoValidar_ListaInconsistencias_InfoEstado? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Two instances of different runtime types never match, even when their fields are
            // identical.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // Ordinal, case-sensitive comparison of the descriptions. If one side is null and the
            // other is not, the check fails and Equals returns false.
            if (this.Descripcion is null && other.Descripcion is null || this.Descripcion != null && this.Descripcion.Equals(other.Descripcion))
            {
                if (Object.Equals(this.ErrorCode, other.ErrorCode))
                {
                    return this.Tipo.Equals(other.Tipo);
                }
            }

            return false;
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // Seeds with 5 and XORs in 397 times each field's hash, leaving out a null
                // Descripcion. Example: with a null description and ErrorCode 1, the value is 5 ^
                // 397 = 392 before the Tipo term is applied.
                var hashCode = 5;
                if (Descripcion != null)
                {
                    hashCode ^= (397 * Descripcion.GetHashCode());
                }

                hashCode ^= (397 * ErrorCode.GetHashCode());
                hashCode ^= (397 * Tipo.GetHashCode());
                return hashCode;
            }
        }
    }
}
