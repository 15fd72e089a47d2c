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
    public class ParkingValidateExit_ParkingValidateExit_ParkingValidateExitResult
        : global::System.IEquatable<ParkingValidateExit_ParkingValidateExit_ParkingValidateExitResult>
        , IParkingValidateExit_ParkingValidateExit_ParkingValidateExitResult
    {
        public ParkingValidateExit_ParkingValidateExit_ParkingValidateExitResult(
            global::System.Boolean isValid,
            global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit_EstadoValidar? estadoValidar,
            global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit_Cargo? cargo)
        {
            IsValid = isValid;
            EstadoValidar = estadoValidar;
            Cargo = cargo;
        }


        public global::System.Boolean IsValid { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit_EstadoValidar? EstadoValidar { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit_Cargo? Cargo { get; }

        public virtual global::System.Boolean Equals(
            ParkingValidateExit_ParkingValidateExit_ParkingValidateExitResult? other)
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

            return object.Equals(IsValid, other.IsValid) &&
                (EstadoValidar == null && other.EstadoValidar == null || EstadoValidar != null && EstadoValidar.Equals(other.EstadoValidar)) &&
                (Cargo == null && other.Cargo == null || Cargo != null && Cargo.Equals(other.Cargo));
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

            return Equals((ParkingValidateExit_ParkingValidateExit_ParkingValidateExitResult)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                global::System.Int32 hashCode = 5;
                hashCode ^= 397 * IsValid.GetHashCode();

                if (EstadoValidar != null)
                {
                    hashCode ^= 397 * EstadoValidar.GetHashCode();
                }

                if (Cargo != null)
                {
                    hashCode ^= 397 * Cargo.GetHashCode();
                }

                return hashCode;
            }
        }
    }
}
