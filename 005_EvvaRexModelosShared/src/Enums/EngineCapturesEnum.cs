/*
 * Capture kinds numbered by position from SinAsignar = 0 to PedidoNumOrdenActividad = 13.
 * Facturacion and DocumentoBase alias 6 and 1, and DocumentosSinFacturar takes the next free
 * value, 14.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum EngineCapturesEnum
    {
        SinAsignar,
        CapturarDocumentosBase,
        CapturarRetenciones,
        CapturarSeriales,
        ImportarCompra,
        // members the document engine (EngineFuncs) uses
        Pedidos,
        Facturar,
        Inventario,
        Reservas,
        Serial,
        CompraElectronica,
        CapturaComisiones,
        FacturasNumAutorizacionInterna,
        PedidoNumOrdenActividad,
        Facturacion = Facturar,
        DocumentoBase = CapturarDocumentosBase,
        DocumentosSinFacturar = 14,
    }
}
