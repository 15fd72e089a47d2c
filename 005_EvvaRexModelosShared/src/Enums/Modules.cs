using System.ComponentModel;

namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Corresponde a los stamps de cada uno de las aplicaciones.
    /// </summary>
    public enum Modules
    {
        /// <summary>
        /// Values are stamps, not positions: they are sparse and out of order, and every new member
        /// needs its own explicit number.
        /// </summary>
        Nodefinido = 0,
        Ventas = 1,
        SaldosInicialesServicios = 2,
        ReciboDeCaja = 4,
        VentasFacturaAutomatica = 6,
        RemisionesVentas = 7,
        VentasNotasCr = 8,
        /// <summary>
        /// La factura indica el proceso que se uso para ingresar la factura
        /// La dbnotificacion= de hasta  3 modulos en los print voucher hay que 
        /// retornarlos solo 2 digitos
        /// Los stamps no só0lo determinan que proceso se usó para ingresar datos al sistema, sino que también
        /// son usados para trazabilidad sobre cada impresion de reportes, y sobre cada sustituccion de reportes
        /// es recomendable siempre secuenciar estos valorees siempre.
        /// </summary>

        VentasNotasDb = 10,
        /// <summary>
        /// Stamps 3, 5 and 9 are unused between the sales modules.
        /// </summary>
        VentasContratos = 11,
        InventarioES = 12,
        ComprasComprobanteEntrada = 13,
        ComprasNotasCr = 14,
        ComprasNotasDb = 15,
        ComprobanteEgreso = 16,
        VentasPos = 17,
        PuntoVenta = VentasPos,
        VentasDevoluciones = 18,
        SaldosInicialesCxC = 19,
        SaldosInicialesCxP = 20,
        ComprasDevoluciones = 21,
        PedidoDeVenta = 22,
        GuiaDeTransporte = 23,
        InventarioAjuste = 25,
        TrasladoInventarios = 26,
        TrasladoPosACxC = 27,
        AutoConsumoInventario = 28,
        RemisionCompras = 29,
        OrdenProduccion = 30,
        CitasFactura=31,
        /// <summary>
        /// ABHFactura and OTBRFactura share 32, so converting 32 back to a name can yield either
        /// one, and switch statements cannot list both.
        /// </summary>
        ABHFactura=32, // identifica el proceso de ingreso del documento a través del reporte
        OTBRFactura = 32, // igual al anterior, con otro nombre para que el personal entienda su significado
        ABHPedidoComanda = 33, // igual al anterior pero para la orden de pedido, que no se imprime pero si se reporta

        /// <summary>
        /// Entries marked Deprecated by Description keep their stamps, so numbers already stored
        /// still resolve to a name.
        /// </summary>
        [Description("Deprecated")]
        PresupuestoTratamientoSalud =39,
        RentaActivos =40,
        PresupuestoModoPlanSepare =41,
        PlanillaAcopio =42,
        [Description("Deprecated")]
        DevolucionesEnVentas = 44,
        [Description("Deprecated")]
        DevolucionesEnCompras =45,
        CertificadosVarios = 46,
        PresupuestoModoPresupuesto = 47,
        FACEAttachedDocument = 48, // Con este se identifica que este reporte fue generado por una facturación de venta electrónica
        VentasFactESetpruebas = 49,
        VentasFactESetPruebasNCr = 50,
        VentasFactESetPruebasNDb = 51,
        ReservasABH = 52,
        ApplicationResponse =57,
        /// <summary>
        /// Advance stamps sit apart at 996 and 997; the other and cross-account entries at 1996 to
        /// 1998, and deprecated pending notes at 2996 and 2997.
        /// </summary>
        AnticiposVentas =997,
        AnticiposCompras =996,
        OtrosEgresos =1996,
        OtrosIngresos = 1997,
        CruceDeCuentas=1998,
        [Description("Deprecated")]
        VentasNotasPorAplicar=2997,
        [Description("Deprecated")]
        ComprasNotasporAplicar =2996,
        /// <summary>
        /// PedidoDeCompra uses 999999, far above every other stamp.
        /// </summary>
        PedidoDeCompra = 999999,
        /// <summary>
        /// Este modulo es utilizado para saber cuando se va a crear un tipo documento para optimizar la nómina conforme a los cambios de la DIAN
        /// esto es un tipo de documento especial llamado DOCUMENTO SOPORTE DE NÓMINA
        /// </summary>
        DocumentoSoporteNomina = 53,
        DocumentoSoporteNominaSetPruebas = 54,
        /// <summary>
        /// Este modulo que representa una nómina en modo Set de Pruebas también
        /// </summary>
        NotaAjusteDocSoporteNomina = 55,
        NotaAjusteDocSoporteNominaSetPruebas = 56,
        TransaccionesElectronicas = 58,
        VentasFacturacionPOSElectronico =59,
        Parqueadero = 60,
        // The searches' name for zero: no filter on the module.
        Todos = Nodefinido
        ,ingresos = OtrosIngresos,
        POS = VentasPos,
        Reservas = ReservasABH,
        // names the document engine (EngineFuncs) gives these modules
        FacturaVenta = Ventas,
        frmMerlin_Ventas = Ventas,
        RecibosDeCaja = ReciboDeCaja,
        FacturacionAutomatica = VentasFacturaAutomatica,
        Remisiones_Ventas_7 = RemisionesVentas,
        NotasCr = VentasNotasCr,
        NotasCreditoVentas = VentasNotasCr,
        NotasDebitoVentas = VentasNotasDb,
        InventarioEntradasySalidas = InventarioES,
        InventarioEntradaSalida = InventarioES,
        FacturaCompra = ComprasComprobanteEntrada,
        NotaCreditoCompras = ComprasNotasCr,
        NotaDebitoCompras = ComprasNotasDb,
        Factura_POS = VentasPos,
        MERLIN_POS = VentasPos,
        DevVentas = VentasDevoluciones,
        DevolucionVenta = VentasDevoluciones,
        Devolucionventas = VentasDevoluciones,
        Pedidos_22 = PedidoDeVenta,
        POS_TRASLADO_A_CXC = TrasladoPosACxC,
        Autoconsumo = AutoConsumoInventario,
        RemisionCompra = RemisionCompras,
        REMISIONES_COMPRA = RemisionCompras,
        Compras_29 = RemisionCompras,
        frmMerlin_OrdenProduccion = OrdenProduccion,
        Alquiler = RentaActivos,
        ALQUILERES = RentaActivos,
        VENTAS_TESTSET = VentasFactESetpruebas,
        NotaCreditoSetPruebas = VentasFactESetPruebasNCr,
        NotaDebitoSetPruebas = VentasFactESetPruebasNDb,
        NotaAjusteDeNomina = NotaAjusteDocSoporteNomina,
        NotaAjusteNominaSetPruebas = NotaAjusteDocSoporteNominaSetPruebas,
        NOTA_CERO_996 = AnticiposCompras,
        NOTA_CERO_997 = AnticiposVentas,
        NOTA_CERO_COMPRAS_2996 = ComprasNotasporAplicar,
        NOTA_CERO_VENTAS_2997 = VentasNotasPorAplicar,
        NotasPorAplCompras = ComprasNotasporAplicar,
        NotasPorAplVentas = VentasNotasPorAplicar,
        MODULO_OTROS_EGRESOS = OtrosEgresos,
        MODULO_OTROS_INGRESOS = OtrosIngresos,
        MODULO_OTROS_NONE = Nodefinido,
        Ninguno = Nodefinido
    }
}
