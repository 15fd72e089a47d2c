using System.ComponentModel;

namespace EvvaRex.Common.Enums
{
    /// <summary>
    /// The modules.
    ///     *Deprecado, Numeracion Repetida
    /// </summary>
    public enum Modules
    {
        /// <summary>
        /// The no definido
        /// </summary>
        Nodefinido = 0,

        /// <summary>
        /// The ventas
        /// </summary>
        Ventas = 1,

        /// <summary>
        /// The saldos iniciales servicios
        /// </summary>
        SaldosInicialesServicios = 2,

        /// <summary>
        /// The recibo de caja
        /// </summary>
        ReciboDeCaja = 4,

        /// <summary>
        /// The ventas factura automatica
        /// </summary>
        VentasFacturaAutomatica = 6,

        /// <summary>
        /// The remisiones ventas
        /// </summary>
        RemisionesVentas = 7,

        /// <summary>
        /// The ventas notas cr
        /// </summary>
        VentasNotasCr = 8,

        /// <summary>
        /// Values are persisted numbers, not ordinals, so gaps are expected and no existing value
        /// may be renumbered.
        /// </summary>
        VentasNotasDb = 10,
        VentasContratos = 11,
        InventarioES = 12,
        ComprasComprobanteEntrada = 13,
        ComprasNotasCr = 14,
        ComprasNotasDb = 15,
        ComprobanteEgreso = 16,

        ////ordenes de pedido 17 Ya esta en uso en compras/ventas
        VentasPos = 17,

        VentasDevoluciones = 18,

        /// <summary>
        /// The saldos iniciales cx c
        /// </summary>
        SaldosInicialesCxC = 19,

        /// <summary>
        /// The saldos iniciales cx p
        /// </summary>
        SaldosInicialesCxP = 20,

        ComprasDevoluciones = 21,
        PedidoDeVenta = 22,

        ////ordenes de compra 23 Ya esta en uso en compras/ventas
        GuiaDeTransporte = 23,

        TrasladoInventarios = 26,
        TrasladoPosACxC = 27,
        RemisionCompras = 29,
        OrdenProduccion = 30,
        PresupuestoTratamientoSalud = 39,
        PlanillaAcopio = 42,

        /// <summary>
        /// The devoluciones en ventas
        /// </summary>
        [Description("Deprecated")]
        DevolucionesEnVentas = 44,

        /// <summary>
        /// The devoluciones en compras
        /// </summary>
        [Description("Deprecated")]
        DevolucionesEnCompras = 45,

        CertificadosVarios = 46,

        /// <summary>
        /// Advances use 997 and 996, and the legalization and account-crossing entries use 1996 to
        /// 1998, keeping them apart from the low document numbers.
        /// </summary>
        AnticiposVentas = 997,
        AnticiposCompras = 996,
        OtrosEgresosLegalizacionXAplicar = 1996,
        OtrosIngresosLegalizacionXAplicar = 1997,
        CruceDeCuentas = 1998,

        /// <summary>
        /// The ventas notas por aplicar
        /// </summary>
        [Description("Deprecated")]
        VentasNotasPorAplicar = 2997,

        /// <summary>
        /// The compras notaspor aplicar
        /// </summary>
        [Description("Deprecated")]
        ComprasNotasporAplicar = 2996,

        /// <summary>
        /// PedidoDeCompra sits at 999999 instead of 23, which is already taken by GuiaDeTransporte.
        /// </summary>
        PedidoDeCompra = 999999,

        //// Módulos de TipoControlDE = TipoControlDE.Pedido

        /// <summary>
        /// Módulo Pedido de Comida
        /// </summary>
        ABHPedidoComanda = 33,

        /// <summary>
        /// Módulo Facturacion de Restaurantes
        /// </summary>
        ABHFactura = 34,

        /// <summary>
        /// Módulo Facturacion de Bar-Restaurantes
        /// </summary>
        OTBRFactura = 32,
    }
}
