namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens {
        int IntIdCEN { get; }

        string StrNombreCEN { get; }

        string Message { get; }
    }
}
