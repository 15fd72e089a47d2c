using System.Collections.Generic;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IParkingCheckIn_ParkingCheckIn_EstadoValidar {
        bool IsValid { get; }

        IReadOnlyList<IParkingCheckIn_ParkingCheckIn_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }
}
