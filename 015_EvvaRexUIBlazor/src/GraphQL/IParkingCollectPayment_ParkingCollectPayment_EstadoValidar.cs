using System.Collections.Generic;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IParkingCollectPayment_ParkingCollectPayment_EstadoValidar {
        bool IsValid { get; }

        IReadOnlyList<IParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }
}
