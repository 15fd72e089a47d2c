namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IMerlin_MediosPagoCore {
        int IntIdCaja { get; }

        decimal NumValor { get; }

        string? StrDetalle { get; }

        string StrIdCr_Db { get; }

        string StrIdMedioPago { get; }

        string? ImageSet { get; }

        string? ShortCut { get; }

        int IntIdmedioPago { get; }

        string StrDescripcionMedioPago { get; }

        bool BitDebito { get; }

        bool BitCredito { get; }

        bool BitEfectivo { get; }

        bool BitCapturaDetalle { get; }

        bool IsValid { get; }

        bool BitTieneDenominaciones { get; }

        string StrDeNominaciones { get; }

        int IntOrdenPos { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar EstadoValidar { get; }
    }
}
