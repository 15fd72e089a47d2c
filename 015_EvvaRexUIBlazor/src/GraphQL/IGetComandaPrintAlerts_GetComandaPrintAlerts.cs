using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetComandaPrintAlerts_GetComandaPrintAlerts
    {
        string StrIdDocumento { get; }

        int IntIdMesa { get; }

        string StrNombreMesa { get; }

        global::EvvaRex.UI.Blazor.GraphQL.PrintVersionOptions PrintVersion { get; }

        global::System.DateTimeOffset LastAttemptUtc { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.
            IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens
        > FailedCens { get; }
    }
}
