using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_TagsXItem
    {
        int IdTag { get; }

        decimal NumIdConcepto { get; }

        string? ValorAdjunto { get; }
    }
}
