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
    public class ParkingCollectPayment_ParkingCollectPayment_ParkingCollectPaymentResult
        : global::System.IEquatable<ParkingCollectPayment_ParkingCollectPayment_ParkingCollectPaymentResult>
        , IParkingCollectPayment_ParkingCollectPayment_ParkingCollectPaymentResult
    {
        public ParkingCollectPayment_ParkingCollectPayment_ParkingCollectPaymentResult(
            global::System.Boolean isValid,
            global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_EstadoValidar? estadoValidar,
            global::System.String? strIdDocumento,
            global::System.String? strIdDocumentoFactura,
            global::System.Boolean bitSoloVistaPreviaCobro,
            global::System.Boolean bitSesionCerrada,
            global::System.String? printEscPosBase64,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_PrintRows>? printRows,
            global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_Cargo? cargo)
        {
            IsValid = isValid;
            EstadoValidar = estadoValidar;
            StrIdDocumento = strIdDocumento;
            StrIdDocumentoFactura = strIdDocumentoFactura;
            BitSoloVistaPreviaCobro = bitSoloVistaPreviaCobro;
            BitSesionCerrada = bitSesionCerrada;
            PrintEscPosBase64 = printEscPosBase64;
            PrintRows = printRows;
            Cargo = cargo;
        }


        public global::System.Boolean IsValid { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_EstadoValidar? EstadoValidar { get; }

        public global::System.String? StrIdDocumento { get; }

        public global::System.String? StrIdDocumentoFactura { get; }

        public global::System.Boolean BitSoloVistaPreviaCobro { get; }

        public global::System.Boolean BitSesionCerrada { get; }

        public global::System.String? PrintEscPosBase64 { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_PrintRows>? PrintRows { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_Cargo? Cargo { get; }

        public virtual global::System.Boolean Equals(
            ParkingCollectPayment_ParkingCollectPayment_ParkingCollectPaymentResult? other)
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
                (StrIdDocumento == null && other.StrIdDocumento == null || StrIdDocumento != null && StrIdDocumento.Equals(other.StrIdDocumento)) &&
                (StrIdDocumentoFactura == null && other.StrIdDocumentoFactura == null || StrIdDocumentoFactura != null && StrIdDocumentoFactura.Equals(other.StrIdDocumentoFactura)) &&
                object.Equals(BitSoloVistaPreviaCobro, other.BitSoloVistaPreviaCobro) &&
                object.Equals(BitSesionCerrada, other.BitSesionCerrada) &&
                (PrintEscPosBase64 == null && other.PrintEscPosBase64 == null || PrintEscPosBase64 != null && PrintEscPosBase64.Equals(other.PrintEscPosBase64)) &&
                StrawberryShake.Internal.ComparisonHelper.SequenceEqual(PrintRows, other.PrintRows) &&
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

            return Equals((ParkingCollectPayment_ParkingCollectPayment_ParkingCollectPaymentResult)obj);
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

                if (StrIdDocumento != null)
                {
                    hashCode ^= 397 * StrIdDocumento.GetHashCode();
                }

                if (StrIdDocumentoFactura != null)
                {
                    hashCode ^= 397 * StrIdDocumentoFactura.GetHashCode();
                }

                hashCode ^= 397 * BitSoloVistaPreviaCobro.GetHashCode();
                hashCode ^= 397 * BitSesionCerrada.GetHashCode();

                if (PrintEscPosBase64 != null)
                {
                    hashCode ^= 397 * PrintEscPosBase64.GetHashCode();
                }

                if (PrintRows is not null)
                {
                    foreach (var item in PrintRows)
                    {
                        if (item is not null)
                        {
                            hashCode ^= 397 * item.GetHashCode();
                        }
                    }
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
