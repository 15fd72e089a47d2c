using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_PosPrintingParams
    {
        int PosPrintingPaperWidthChars { get; }

        int PosPrintingDecimalesMoneda { get; }

        int PosPrintingDecimalesCantidad { get; }

        int PosPrintingTitleFontSize { get; }

        int PosPrintingDetailFontSize { get; }

        bool ImprimirFacturaAlGrabar { get; }

        int PosPrintingFeedLines { get; }
    }
}
