using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetUbicacionesByTypeResult
    {
        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.IGetUbicacionesByType_GetUbicacionesByType
        > GetUbicacionesByType { get; }
    }
}
