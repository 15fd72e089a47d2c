namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Estado de impresion de comanda
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IOnComandaPrintStatusChanged_OnComandaPrintStatusChanged {
        string StrIdDocumento { get; }

        bool IsPrinting { get; }

        string? StrPrintingBy { get; }
    }
}
