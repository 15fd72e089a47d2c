using System;
using System.Collections.Generic;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Alerta de fallo de impresion de comanda
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged {
        string StrIdDocumento { get; }

        int IntIdMesa { get; }

        string StrNombreMesa { get; }

        PrintVersionOptions PrintVersion { get; }

        DateTimeOffset LastAttemptUtc { get; }

        IReadOnlyList<IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens> FailedCens { get; }
    }
}
