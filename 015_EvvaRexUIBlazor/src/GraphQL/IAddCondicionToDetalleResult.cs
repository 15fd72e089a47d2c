using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IAddCondicionToDetalleResult
    {
        global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionToDetalle_AddCondicionToDetalle
            AddCondicionToDetalle { get; }
    }
}
