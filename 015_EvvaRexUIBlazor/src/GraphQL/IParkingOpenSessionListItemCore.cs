using System;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IParkingOpenSessionListItemCore {
        string? StrPlaca { get; }

        DateTimeOffset? DatEntrada { get; }

        string? StrIdDocumentoFinal { get; }
    }
}
