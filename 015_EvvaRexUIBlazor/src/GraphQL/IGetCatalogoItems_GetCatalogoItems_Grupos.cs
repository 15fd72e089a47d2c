using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Grupos
    {
        decimal NumIdGrupoProducto { get; }

        decimal NumIdLineaProducto { get; }

        string? StrCodigoGrupo { get; }

        string StrDescripcion { get; }

        bool BitIncluir_BR { get; }

        string? StrRGB_BR { get; }

        string? StrLinkImagen { get; }

        bool BitAplicarGrupoDeCondicionesTodosItems { get; }

        bool BitSuperVisar_BR { get; }
    }
}
