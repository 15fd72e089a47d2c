namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IMerlin_BR_Condiciones_x_PedidoCore {
        string StrIdDocumento { get; }

        decimal NumIdTransaccion { get; }

        int IntIdCondicion { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item Merlin_BR_Condiciones_Item { get; }
    }
}
