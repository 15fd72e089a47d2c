using System;
using System.Net.Http;
using System.Text.Json;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake;
using StrawberryShake.Transport.WebSockets;
using StrawberryShake.Transport.Http;
using EvvaRex.UI.Blazor.GraphQL;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias_InfoEstado
        : global::System.IEquatable<ParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias_InfoEstado>
        , IParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        public ParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias_InfoEstado(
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

        public virtual global::System.Boolean Equals(
            ParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias_InfoEstado? other)
        {
            if (other == null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return (Descripcion == null && other.Descripcion == null || Descripcion != null && Descripcion.Equals(other.Descripcion)) &&
                object.Equals(ErrorCode, other.ErrorCode) &&
                Tipo.Equals(other.Tipo);
        }

        public override global::System.Boolean Equals(
            global::System.Object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                global::System.Int32 hashCode = 5;

                if (Descripcion != null)
                {
                    hashCode ^= 397 * Descripcion.GetHashCode();
                }

                hashCode ^= 397 * ErrorCode.GetHashCode();
                hashCode ^= 397 * Tipo.GetHashCode();
                return hashCode;
            }
        }
    }
}
