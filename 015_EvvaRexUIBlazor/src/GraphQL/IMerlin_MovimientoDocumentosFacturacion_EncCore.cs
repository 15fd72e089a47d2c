using System;
using System.Collections.Generic;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IMerlin_MovimientoDocumentosFacturacion_EncCore {
        string StrIdDocumento { get; }

        bool EsDummie { get; }

        DateTimeOffset? DatFechaDocumento { get; }

        decimal NumDocumentonumero { get; }

        IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets> Tickets { get; }
    }
}
