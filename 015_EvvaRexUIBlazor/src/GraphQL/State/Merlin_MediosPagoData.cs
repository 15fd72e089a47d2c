using System;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class Merlin_MediosPagoData
    {
        public Merlin_MediosPagoData(global::System.String __typename,
            global::System.Nullable<global::System.Int32> intIdCaja = default!,
            global::System.Nullable<global::System.Decimal> numValor = default!,
            global::System.String strDetalle = default!,
            global::System.String strIdCr_Db = default!,
            global::System.String strIdMedioPago = default!,
            global::System.String imageSet = default!,
            global::System.String shortCut = default!,
            global::System.Nullable<global::System.Int32> intIdmedioPago = default!,
            global::System.String strDescripcionMedioPago = default!,
            global::System.Nullable<global::System.Boolean> bitDebito = default!,
            global::System.Nullable<global::System.Boolean> bitCredito = default!,
            global::System.Nullable<global::System.Boolean> bitEfectivo = default!,
            global::System.Nullable<global::System.Boolean> bitCapturaDetalle = default!,
            global::System.Nullable<global::System.Boolean> isValid = default!,
            global::System.Nullable<global::System.Boolean> bitTieneDenominaciones = default!,
            global::System.String strDeNominaciones = default!,
            global::System.Nullable<global::System.Int32> intOrdenPos = default!,
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData estadoValidar = default!,
            global::System.Nullable<global::System.Boolean> bitCheque = default!,
            global::System.Nullable<global::System.Boolean> bitConsignacion = default!,
            global::System.Nullable<global::System.Boolean> bitCapturaBanco = default!,
            global::System.String strCodigoBanco = default!,
            global::System.Nullable<global::System.Boolean> activo = default!,
            global::System.Nullable<global::System.Int32> idCajaPredeterminada = default!)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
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
            BitCheque = bitCheque;
            BitConsignacion = bitConsignacion;
            BitCapturaBanco = bitCapturaBanco;
            StrCodigoBanco = strCodigoBanco;
            Activo = activo;
            IdCajaPredeterminada = idCajaPredeterminada;
        }


        public global::System.String __typename { get; }

        public global::System.Nullable<global::System.Int32> IntIdCaja { get; }

        public global::System.Nullable<global::System.Decimal> NumValor { get; }

        public global::System.String StrDetalle { get; }

        public global::System.String StrIdCr_Db { get; }

        public global::System.String StrIdMedioPago { get; }

        public global::System.String ImageSet { get; }

        public global::System.String ShortCut { get; }

        public global::System.Nullable<global::System.Int32> IntIdmedioPago { get; }

        public global::System.String StrDescripcionMedioPago { get; }

        public global::System.Nullable<global::System.Boolean> BitDebito { get; }

        public global::System.Nullable<global::System.Boolean> BitCredito { get; }

        public global::System.Nullable<global::System.Boolean> BitEfectivo { get; }

        public global::System.Nullable<global::System.Boolean> BitCapturaDetalle { get; }

        public global::System.Nullable<global::System.Boolean> IsValid { get; }

        public global::System.Nullable<global::System.Boolean> BitTieneDenominaciones { get; }

        public global::System.String StrDeNominaciones { get; }

        public global::System.Nullable<global::System.Int32> IntOrdenPos { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData EstadoValidar { get; }

        public global::System.Nullable<global::System.Boolean> BitCheque { get; }

        public global::System.Nullable<global::System.Boolean> BitConsignacion { get; }

        public global::System.Nullable<global::System.Boolean> BitCapturaBanco { get; }

        public global::System.String StrCodigoBanco { get; }

        public global::System.Nullable<global::System.Boolean> Activo { get; }

        public global::System.Nullable<global::System.Int32> IdCajaPredeterminada { get; }
    }
}
