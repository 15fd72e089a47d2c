namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IOnUbicacionChangedResult {
        IOnUbicacionChanged_OnUbicacionChanged OnUbicacionChanged { get; }
    }
}
