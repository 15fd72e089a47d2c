// Selection interfaces of OnComandaPrintStatusChanged that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IOnComandaPrintStatusChanged_OnComandaPrintStatusChanged_ComandaPrintStatus
    {
        string StrIdDocumento { get; }

        bool IsPrinting { get; }

        string StrPrintingBy { get; }
    }
}
