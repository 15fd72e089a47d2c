using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IEstadoResult
    {
        bool IsValid { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias
        > ListaInconsistencias { get; }
    }
}
