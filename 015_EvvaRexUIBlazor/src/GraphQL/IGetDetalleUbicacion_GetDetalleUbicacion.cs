using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion
    {
        global::System.DateTimeOffset NowOnServer { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Ubicacion
            Ubicacion { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos
        > Pedidos { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.
            IGetDetalleUbicacion_GetDetalleUbicacion_Facturas
        >? Facturas { get; }
    }
}
