using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IConfirmarPedidoAbhResult
    {
        global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh
            ConfirmarPedidoAbh { get; }
    }
}
