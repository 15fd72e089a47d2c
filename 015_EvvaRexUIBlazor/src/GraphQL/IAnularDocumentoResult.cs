using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumentoResult
    {
        global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumento_AnularDocumento
            AnularDocumento { get; }
    }
}
