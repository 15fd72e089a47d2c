namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IMerlin_BR_Condiciones_ItemCore {
        int IntIdCondicion { get; }

        int IntIdGrupoCondiciones { get; }

        string StrCondicion { get; }

        bool IsValid { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }
    }
}
