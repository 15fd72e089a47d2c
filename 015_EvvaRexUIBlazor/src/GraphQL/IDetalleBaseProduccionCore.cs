using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IDetalleBaseProduccionCore
    {
        decimal NumIdTransaccion { get; }

        decimal NumIdConcepto { get; }

        decimal NumIdConceptoMaterial { get; }

        global::EvvaRex.UI.Blazor.GraphQL.
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial
            ItemMaterial { get; }

        int IntIdUmConsumoEstandar { get; }

        string? IdProduccion { get; }

        int IntIdBodega { get; }

        string StrIdDocumento { get; }

        decimal IdFichatecnica { get; }
    }
}
