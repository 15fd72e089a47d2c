namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IMerlin_ConceptosFacturacion_GruposCore {
        int? IntIdGrupoCondiciones { get; }
    }
}
