using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Tiempos
    {
        int IntIdTiempo { get; }

        string StrDescripcion { get; }

        int IntOrden { get; }

        decimal NumColor { get; }

        bool BitSistema { get; }
    }
}
