using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacionResult
    {
        global::EvvaRex.UI.Blazor.GraphQL.IAgregarPedidoUbicacion_AgregarPedidoUbicacion
            AgregarPedidoUbicacion { get; }
    }
}
