using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IDetalleBaseCore
    {
        decimal NumIdTransaccion { get; }

        global::System.Nullable<decimal> NumIdtransaccionParent { get; }

        string StrIdDocumento { get; }

        decimal NumIdConcepto { get; }

        string StrDescripcionConcepto { get; }

        string? StrObservacionConcepto { get; }

        global::System.Nullable<decimal> NumCantidadDigitada { get; }

        decimal NumCantidad { get; }

        global::System.Nullable<int> IntIdGrupoCondiciones { get; }

        bool BitPermiteDesctoComercial { get; }

        bool BitDescuentoComercialManual { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion
        >? DetalleProduccion { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones
        > Condiciones { get; }

        bool IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar
            EstadoValidar { get; }
    }
}
