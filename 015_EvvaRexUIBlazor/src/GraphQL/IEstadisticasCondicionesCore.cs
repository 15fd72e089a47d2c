using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IEstadisticasCondicionesCore
    {
        decimal NumIdConcepto { get; }

        int IntIdCondicion { get; }

        int VecesUsada { get; }
    }
}
