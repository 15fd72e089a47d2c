using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens
    {
        int IntIdCEN { get; }

        string? StrNombreCEN { get; }

        string Message { get; }
    }
}
