using System;
using System.Collections.Generic;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IParkingOpenSessionCore {
        string? StrIdDocumento { get; }

        string? StrIdDocumentoFinal { get; }

        string? StrPlaca { get; }

        DateTimeOffset? DatEntrada { get; }

        bool BitSalidaGratuita { get; }

        bool BitSesionCerrada { get; }

        bool BitRequiereCobroOperador { get; }

        IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo Cargo { get; }

        IReadOnlyList<IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago>? MediosPago { get; }
    }
}
