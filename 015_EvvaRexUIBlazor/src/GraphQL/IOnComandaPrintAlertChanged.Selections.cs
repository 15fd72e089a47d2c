// Selection interfaces of OnComandaPrintAlertChanged that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_ComandaPrintAlert
    {
        /// <summary>
        /// Each alert names the document and the table by id and name, records the last attempt
        /// time and lists the failures per CEN. Every member is declared non-nullable.
        /// </summary>
        string StrIdDocumento { get; }

        int IntIdMesa { get; }

        string StrNombreMesa { get; }

        PrintVersionOptions PrintVersion { get; }

        System.DateTimeOffset LastAttemptUtc { get; }

        System.Collections.Generic.IReadOnlyList<IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens> FailedCens { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens_ComandaCenPrintFailure
    {
        /// <summary>
        /// Each failure entry pairs a CEN id and name with a non-nullable Message string.
        /// </summary>
        int IntIdCEN { get; }

        string StrNombreCEN { get; }

        string Message { get; }
    }
}
