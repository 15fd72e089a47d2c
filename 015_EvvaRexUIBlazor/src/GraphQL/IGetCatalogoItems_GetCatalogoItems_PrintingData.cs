using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_PrintingData
    {
        bool Escopia { get; }

        int NumeroCopiasUbicacion { get; }
    }
}
