namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IMerlin_vw_BR_CondicionesCore {
        int IntIdCondicion { get; }

        string StrCondicion { get; }

        int IntIdGrupoCondiciones { get; }

        string StrDescripcionGrupo { get; }

        bool IsValid { get; }

        IGetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar EstadoValidar { get; }
    }
}
