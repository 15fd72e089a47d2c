using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItemsResult
    {
        global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems
            GetCatalogoItems { get; }
    }
}
