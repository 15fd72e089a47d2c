using System;
using System.CodeDom.Compiler;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacion_AgregarPedidoUbicacion_MovimientoCaja_Merlin_MediosPago
        : IAgregarPedidoUbicacion_AgregarPedidoUbicacion_MovimientoCaja_Merlin_MediosPago
        , IEquatable<AgregarPedidoUbicacion_AgregarPedidoUbicacion_MovimientoCaja_Merlin_MediosPago>
    {
        public AgregarPedidoUbicacion_AgregarPedidoUbicacion_MovimientoCaja_Merlin_MediosPago(
            global::System.Int32 intIdCaja,
            global::System.Decimal numValor,
            global::System.String? strDetalle,
            global::System.String? strIdCr_Db,
            global::System.String? strIdMedioPago,
            global::System.String? imageSet,
            global::System.String? shortCut,
            global::System.Int32 intIdmedioPago,
            global::System.String? strDescripcionMedioPago,
            global::System.Boolean bitDebito,
            global::System.Boolean bitCredito,
            global::System.Boolean bitEfectivo,
            global::System.Boolean bitCapturaDetalle,
            global::System.Boolean isValid,
            global::System.Boolean bitTieneDenominaciones,
            global::System.String? strDeNominaciones,
            global::System.Int32 intOrdenPos,
            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar estadoValidar)
        {
            IntIdCaja = intIdCaja;
            NumValor = numValor;
            StrDetalle = strDetalle;
            StrIdCr_Db = strIdCr_Db;
            StrIdMedioPago = strIdMedioPago;
            ImageSet = imageSet;
            ShortCut = shortCut;
            IntIdmedioPago = intIdmedioPago;
            StrDescripcionMedioPago = strDescripcionMedioPago;
            BitDebito = bitDebito;
            BitCredito = bitCredito;
            BitEfectivo = bitEfectivo;
            BitCapturaDetalle = bitCapturaDetalle;
            IsValid = isValid;
            BitTieneDenominaciones = bitTieneDenominaciones;
            StrDeNominaciones = strDeNominaciones;
            IntOrdenPos = intOrdenPos;
            EstadoValidar = estadoValidar;
        }

        public global::System.Int32 IntIdCaja { get; }

        public global::System.Decimal NumValor { get; }

        public global::System.String? StrDetalle { get; }

        public global::System.String? StrIdCr_Db { get; }

        public global::System.String? StrIdMedioPago { get; }

        public global::System.String? ImageSet { get; }

        public global::System.String? ShortCut { get; }

        public global::System.Int32 IntIdmedioPago { get; }

        public global::System.String? StrDescripcionMedioPago { get; }

        public global::System.Boolean BitDebito { get; }

        public global::System.Boolean BitCredito { get; }

        public global::System.Boolean BitEfectivo { get; }

        public global::System.Boolean BitCapturaDetalle { get; }

        public global::System.Boolean IsValid { get; }

        public global::System.Boolean BitTieneDenominaciones { get; }

        public global::System.String? StrDeNominaciones { get; }

        public global::System.Int32 IntOrdenPos { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar EstadoValidar { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.AgregarPedidoUbicacion_AgregarPedidoUbicacion_MovimientoCaja_Merlin_MediosPago? other)
        {
            if (other == null)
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

            return (((global::System.Object.Equals(IntIdCaja, other.IntIdCaja) &&
                global::System.Object.Equals(NumValor, other.NumValor)) &&
                ((StrDetalle == null && other.StrDetalle == null) ||
                    (StrDetalle != null && StrDetalle.Equals(other.StrDetalle)))) &&
                ((StrIdCr_Db == null && other.StrIdCr_Db == null) ||
                    (StrIdCr_Db != null && StrIdCr_Db.Equals(other.StrIdCr_Db))) &&
                ((StrIdMedioPago == null && other.StrIdMedioPago == null) ||
                    (StrIdMedioPago != null && StrIdMedioPago.Equals(other.StrIdMedioPago))) &&
                ((ImageSet == null && other.ImageSet == null) ||
                    (ImageSet != null && ImageSet.Equals(other.ImageSet))) &&
                ((ShortCut == null && other.ShortCut == null) ||
                    (ShortCut != null && ShortCut.Equals(other.ShortCut))) &&
                (global::System.Object.Equals(IntIdmedioPago, other.IntIdmedioPago) &&
                ((StrDescripcionMedioPago == null && other.StrDescripcionMedioPago == null) ||
                    (StrDescripcionMedioPago != null && StrDescripcionMedioPago.Equals(other.StrDescripcionMedioPago))) &&
                global::System.Object.Equals(BitDebito, other.BitDebito) &&
                global::System.Object.Equals(BitCredito, other.BitCredito) &&
                global::System.Object.Equals(BitEfectivo, other.BitEfectivo) &&
                global::System.Object.Equals(BitCapturaDetalle, other.BitCapturaDetalle) &&
                global::System.Object.Equals(IsValid, other.IsValid) &&
                global::System.Object.Equals(BitTieneDenominaciones, other.BitTieneDenominaciones)) &&
                ((StrDeNominaciones == null && other.StrDeNominaciones == null) ||
                    (StrDeNominaciones != null && StrDeNominaciones.Equals(other.StrDeNominaciones))) &&
                global::System.Object.Equals(IntOrdenPos, other.IntOrdenPos)) &&
                ((EstadoValidar == null && other.EstadoValidar == null) ||
                    (EstadoValidar != null && EstadoValidar.Equals(other.EstadoValidar)));
        }

        public override global::System.Boolean Equals(System.Object? obj)
        {
            if (obj == null)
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

            return Equals((AgregarPedidoUbicacion_AgregarPedidoUbicacion_MovimientoCaja_Merlin_MediosPago)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= 397 * IntIdCaja.GetHashCode();
                hashCode ^= 397 * NumValor.GetHashCode();
                if (StrDetalle is not null)
                {
                    hashCode ^= 397 * StrDetalle.GetHashCode();
                }
                if (StrIdCr_Db is not null)
                {
                    hashCode ^= 397 * StrIdCr_Db.GetHashCode();
                }
                if (StrIdMedioPago is not null)
                {
                    hashCode ^= 397 * StrIdMedioPago.GetHashCode();
                }
                if (ImageSet is not null)
                {
                    hashCode ^= 397 * ImageSet.GetHashCode();
                }
                if (ShortCut is not null)
                {
                    hashCode ^= 397 * ShortCut.GetHashCode();
                }
                hashCode ^= 397 * IntIdmedioPago.GetHashCode();
                if (StrDescripcionMedioPago is not null)
                {
                    hashCode ^= 397 * StrDescripcionMedioPago.GetHashCode();
                }
                hashCode ^= 397 * BitDebito.GetHashCode();
                hashCode ^= 397 * BitCredito.GetHashCode();
                hashCode ^= 397 * BitEfectivo.GetHashCode();
                hashCode ^= 397 * BitCapturaDetalle.GetHashCode();
                hashCode ^= 397 * IsValid.GetHashCode();
                hashCode ^= 397 * BitTieneDenominaciones.GetHashCode();
                if (StrDeNominaciones is not null)
                {
                    hashCode ^= 397 * StrDeNominaciones.GetHashCode();
                }
                hashCode ^= 397 * IntOrdenPos.GetHashCode();
                if (EstadoValidar is not null)
                {
                    hashCode ^= 397 * EstadoValidar.GetHashCode();
                }
                return hashCode;
            }
        }
    }
}
