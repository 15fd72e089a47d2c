using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IEstadisticasVentasItemCore
    {
        decimal NumIdConcepto { get; }

        decimal CantidadVendida { get; }

        int Orden { get; }
    }
}
