using System;
using System.Collections.Generic;
using System.Linq;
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
    public class ParkingCollectPayment_ParkingCollectPayment_EstadoValidar_EstadoProceso
        : global::System.IEquatable<ParkingCollectPayment_ParkingCollectPayment_EstadoValidar_EstadoProceso>
        , IParkingCollectPayment_ParkingCollectPayment_EstadoValidar_EstadoProceso
    {
        public ParkingCollectPayment_ParkingCollectPayment_EstadoValidar_EstadoProceso(
            global::System.Boolean isValid,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }


        public global::System.Boolean IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        public virtual global::System.Boolean Equals(
            ParkingCollectPayment_ParkingCollectPayment_EstadoValidar_EstadoProceso? other)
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
                StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListaInconsistencias, other.ListaInconsistencias);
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

            return Equals((ParkingCollectPayment_ParkingCollectPayment_EstadoValidar_EstadoProceso)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                global::System.Int32 hashCode = 5;

                hashCode ^= 397 * IsValid.GetHashCode();

                if (ListaInconsistencias is not null)
                {
                    foreach (var item in ListaInconsistencias)
                    {
                        if (item is not null)
                        {
                            hashCode ^= 397 * item.GetHashCode();
                        }
                    }
                }

                return hashCode;
            }
        }
    }
}
