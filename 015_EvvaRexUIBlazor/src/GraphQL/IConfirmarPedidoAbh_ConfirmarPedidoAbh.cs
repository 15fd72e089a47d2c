using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IConfirmarPedidoAbh_ConfirmarPedidoAbh
    {
        string? IdUltimaFactura { get; }

        bool IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar
            EstadoValidar { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion
            Ubicacion { get; }
    }
}
