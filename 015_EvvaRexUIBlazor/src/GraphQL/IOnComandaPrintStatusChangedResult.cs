namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Estado de impresion de comanda
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IOnComandaPrintStatusChangedResult {
        /// <summary>
        /// Estado de impresion de comanda
        /// </summary>
        IOnComandaPrintStatusChanged_OnComandaPrintStatusChanged OnComandaPrintStatusChanged { get; }
    }
}
