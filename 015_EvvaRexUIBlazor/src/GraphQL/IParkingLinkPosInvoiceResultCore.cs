namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IParkingLinkPosInvoiceResultCore {
        bool IsValid { get; }

        IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar EstadoValidar { get; }

        string? StrIdDocumentoPedido { get; }

        string? StrIdDocumentoPos { get; }

        bool BitYaVinculado { get; }
    }
}
