namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IMerlin_MovimientoDocumentos_Pedidos_EncCore {
        int IntIdModeloCaptura { get; }

        short? IntIdEstadoPedido { get; }

        int IdFlujoDetalle { get; }

        bool Aprobado { get; }
    }
}
