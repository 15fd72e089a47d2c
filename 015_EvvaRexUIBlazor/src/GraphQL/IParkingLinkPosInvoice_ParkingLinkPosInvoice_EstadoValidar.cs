using System.Collections.Generic;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar {
        bool IsValid { get; }

        IReadOnlyList<IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }
}
