using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IAuthorizeRequestCore
    {
        global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags AuthorizeTask { get; }

        string SupervisorPassword { get; }

        string RequestId { get; }

        global::EvvaRex.UI.Blazor.GraphQL.
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo
            SecurityTaskInfo { get; }

        string LogDetail { get; }

        string Permission { get; }

        bool IsSupervisionRequired { get; }

        global::EvvaRex.UI.Blazor.GraphQL.
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar
            EstadoValidar { get; }

        decimal TicketId { get; }
    }
}
