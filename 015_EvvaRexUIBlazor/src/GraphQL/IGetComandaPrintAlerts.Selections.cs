// Selection interfaces of GetComandaPrintAlerts that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetComandaPrintAlerts_GetComandaPrintAlerts_ComandaPrintAlert
    {
        string StrIdDocumento { get; }

        int IntIdMesa { get; }

        string StrNombreMesa { get; }

        /// <summary>
        /// Typed as the PrintVersionOptions enum, so callers compare against that enum's members
        /// rather than parse text.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.PrintVersionOptions PrintVersion { get; }

        /// <summary>
        /// Non-nullable DateTimeOffset: every alert carries this value, and the value keeps its
        /// offset instead of being a bare local time.
        /// </summary>
        global::System.DateTimeOffset LastAttemptUtc { get; }

        /// <summary>
        /// Elements are typed as the FailedCens interface, which the ComandaCenPrintFailure
        /// interface below extends with IntIdCEN, StrNombreCEN and Message.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens> FailedCens { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens_ComandaCenPrintFailure
    {
        int IntIdCEN { get; }

        string StrNombreCEN { get; }

        /// <summary>
        /// Declared non-nullable, so a failure entry has a string here, possibly an empty one.
        /// </summary>
        string Message { get; }
    }

    public partial interface IGetComandaPrintAlerts_GetComandaPrintAlerts_ComandaPrintAlert : IGetComandaPrintAlerts_GetComandaPrintAlerts
    {
    }

    public partial interface IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens_ComandaCenPrintFailure : IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens
    {
    }
}
