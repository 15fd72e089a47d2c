namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IInfoEstadoCore {
        string Descripcion { get; }

        int ErrorCode { get; }

        TipoInconsistencia Tipo { get; }
    }
}
