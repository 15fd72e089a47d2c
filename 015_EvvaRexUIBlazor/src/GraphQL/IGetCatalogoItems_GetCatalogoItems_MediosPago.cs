using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_MediosPago
    {
        int IntIdmedioPago { get; }

        string StrDescripcionMedioPago { get; }

        bool BitDebito { get; }

        bool BitCredito { get; }

        bool BitEfectivo { get; }

        bool BitCheque { get; }

        bool BitConsignacion { get; }

        bool BitCapturaBanco { get; }

        string? StrCodigoBanco { get; }

        bool BitCapturaDetalle { get; }

        bool BitTieneDenominaciones { get; }

        int IntOrdenPos { get; }

        bool Activo { get; }

        global::System.Nullable<int> IdCajaPredeterminada { get; }
    }
}
