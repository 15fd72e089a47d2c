namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Alerta de fallo de impresion de comanda
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IOnComandaPrintAlertChangedResult {
        /// <summary>
        /// Alerta de fallo de impresion de comanda
        /// </summary>
        IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged OnComandaPrintAlertChanged { get; }
    }
}
