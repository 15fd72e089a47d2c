using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetGruposUbicacionesResult
    {
        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicaciones_GetGruposUbicaciones
        > GetGruposUbicaciones { get; }
    }
}
