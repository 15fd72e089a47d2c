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
    public class ParkingCollectPaymentResult
        : global::System.IEquatable<ParkingCollectPaymentResult>
        , IParkingCollectPaymentResult
    {
        public ParkingCollectPaymentResult(
            global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment parkingCollectPayment)
        {
            ParkingCollectPayment = parkingCollectPayment;
        }

        /// <summary>
        /// Esta api se encarga de procesar los cobros del sistema de parqueos
        /// </summary>
        /// <returns>
        /// Retorna resultado de la operación
        /// </returns>
        public global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment ParkingCollectPayment { get; }

        public virtual global::System.Boolean Equals(ParkingCollectPaymentResult? other)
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

            return ParkingCollectPayment.Equals(other.ParkingCollectPayment);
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

            return Equals((ParkingCollectPaymentResult)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hashCode = 5 ^ 397 * ParkingCollectPayment.GetHashCode();

                return hashCode;
            }
        }
    }
}
