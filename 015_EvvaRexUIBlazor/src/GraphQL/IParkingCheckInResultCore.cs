using System.Collections.Generic;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IParkingCheckInResultCore {
        bool IsValid { get; }

        IParkingCheckIn_ParkingCheckIn_EstadoValidar EstadoValidar { get; }

        string? StrIdDocumento { get; }

        string? StrPlaca { get; }

        string? PrintEscPosBase64 { get; }

        string? PrintBarcodeEscPosBase64 { get; }

        string? PrintBarcodeScanValue { get; }

        IReadOnlyList<IParkingCheckIn_ParkingCheckIn_PrintRows>? PrintRows { get; }
    }
}
