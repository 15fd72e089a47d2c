using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Lineas
    {
        decimal NumIdClaseProducto { get; }

        decimal NumIdLineaProducto { get; }

        string StrCodigoLinea { get; }

        string StrDescripcion { get; }

        bool BitIncluir_BR { get; }

        string? StrRGB_BR { get; }

        string? StrLinkImagen { get; }
    }
}
