using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Tags
    {
        int IdGrupoTag { get; }

        int IdTag { get; }

        string? NombreTag { get; }

        bool RequiereValorAdjunto { get; }

        string? Asset { get; }

        string? Color { get; }
    }
}
