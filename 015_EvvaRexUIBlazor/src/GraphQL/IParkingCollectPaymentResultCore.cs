using System.Collections.Generic;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IParkingCollectPaymentResultCore {
        bool IsValid { get; }

        IParkingCollectPayment_ParkingCollectPayment_EstadoValidar EstadoValidar { get; }

        string? StrIdDocumento { get; }

        string? StrIdDocumentoFactura { get; }

        bool BitSoloVistaPreviaCobro { get; }

        bool BitSesionCerrada { get; }

        string? PrintEscPosBase64 { get; }

        IReadOnlyList<IParkingCollectPayment_ParkingCollectPayment_PrintRows>? PrintRows { get; }

        IParkingCollectPayment_ParkingCollectPayment_Cargo Cargo { get; }
    }
}
