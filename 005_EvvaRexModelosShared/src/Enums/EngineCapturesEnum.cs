namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// SinAsignar is the implicit 0 default.
    /// </summary>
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
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        DocumentosSinFacturar = 14,
    }
}
