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
    public class ParkingValidateExitResult
        : global::System.IEquatable<ParkingValidateExitResult>
        , IParkingValidateExitResult
    {
        public ParkingValidateExitResult(
            global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit parkingValidateExit)
        {
            ParkingValidateExit = parkingValidateExit;
        }

        /// <summary>
        /// Evalúa la validez de la salida del vehículo del parqueo antes
        ///           de borrar la información de la sesión de parqueo
        /// </summary>
        /// <returns>
        /// Retorna resultado de la validación
        /// </returns>
        public global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit ParkingValidateExit { get; }

        public virtual global::System.Boolean Equals(ParkingValidateExitResult? other)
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

            return ParkingValidateExit.Equals(other.ParkingValidateExit);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((ParkingValidateExitResult)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hashCode = 5 ^ 397 * ParkingValidateExit.GetHashCode();

                return hashCode;
            }
        }
    }
}
