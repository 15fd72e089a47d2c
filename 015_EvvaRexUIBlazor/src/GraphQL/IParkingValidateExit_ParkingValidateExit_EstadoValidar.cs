using System.Collections.Generic;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IParkingValidateExit_ParkingValidateExit_EstadoValidar {
        bool IsValid { get; }

        IReadOnlyList<IParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }
}
