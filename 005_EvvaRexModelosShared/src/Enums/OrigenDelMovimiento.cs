namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// En movimiento de adicion de inventario
    /// El origen del movimiento indica de donde viene el movimiento de inventario si de compras y ventas, pedidos
    /// o remisiones
    /// </summary>
    public enum OrigenDelMovimiento
    {
        /// <summary>
        /// Zero is SinEstablecer, so a default field means the origin is unset; the others take 1
        /// to 4 in order.
        /// </summary>
        SinEstablecer = 0,
        ComprasVentas,
        Remisiones,
        Pedidos,
        Novedades
        // Names the repositories (040) give the same origins: the movement table each reads.
        ,Normal = ComprasVentas,
        Movimientos = ComprasVentas,
        Transaccion = ComprasVentas,
        Documento = ComprasVentas,
        Factura = ComprasVentas,
        Inventarios = ComprasVentas,
        Noved = Novedades,
        MovimientosNovedades = Novedades,
        Contabilizacion = Novedades,
        Pedido = Pedidos,
        MovimientosPedidos = Pedidos,
        Pos = Pedidos,
        Vtapedidos = Pedidos,
        Undefined = SinEstablecer,
        SINDEFINIR = SinEstablecer,
        SinConfirmarOrigen = SinEstablecer,
        // names the movement log (EngineFuncs.LogMovimiento) gives the purchase/sales and news movements
        Posical = ComprasVentas,
        Novedad = Novedades,
        // names the document log (EngineFuncs.LogDocumento) gives the origins, by the movement table each reads
        Digitacion = ComprasVentas,
        ArchivoCargado = Novedades,
        ResultaDePedidos = Pedidos,
        Almacen = 5,
        Contributivo = 6,
        DocsVenta = 7,
        Manual = 8,
        ModuloCompras = 9,
        ModuloVentas = 10,
        NoContributivo = 11,
        Stock = 12,
        Ventas = 13,
        SeleccionLibre = 14,
        No_Definido = SinEstablecer,
        NovedadNomina = Novedades,
        Facturacion = ComprasVentas,
        Inventario = Inventarios,
    }

}
