using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IDocModelCore
    {
        string IdDoc { get; }

        int IdUbicacion { get; }

        decimal PersonId { get; }

        global::EvvaRex.UI.Blazor.GraphQL.Modules Module { get; }

        bool IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar
            EstadoValidar { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo
            DocInfo { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux
            EncAux { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja
        > MovimientoCaja { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle
        > Detalle { get; }
    }
}
