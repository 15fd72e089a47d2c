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
        // No file gives these stamps: next free numbers, above the highest in use (the README lists them).
        Agenda = 1000000,
        AnulacionDocumentoCompra = 1000001,
        AnulacionDocumentoVenta = 1000002,
        COTIZACIONES = 1000003,
        CXCAnticiposClientes = 1000004,
        Cartera = 1000005,
        Cartera_Compras = 1000006,
        ComandasDirectas = 1000007,
        ComprasYGastos = 1000008,
        Consignaciones = 1000009,
        Contratos_de_servicios_públicos = 1000010,
        CuentasXCobrar = 1000011,
        CuentasXPagar = 1000012,
        DebitNoteRefund = 1000013,
        Devoluciones = 1000014,
        DevolucionesPos = 1000015,
        DocComprobanteDeIngreso = 1000016,
        DocContratosVenta = 1000017,
        DocCotizaciones = 1000018,
        DocCuadreDeCajaCompras = 1000019,
        DocCuadreDeCajaVentas = 1000020,
        DocEntradasInventarios = 1000021,
        DocFacturaVenta = 1000022,
        DocFacturaVentaAPOS = 1000023,
        DocFacturaVentaAPOSPedidoInsumo = 1000024,
        DocFacturaVentaLiquidacion = 1000025,
        DocFacturaVentaPOS = 1000026,
        DocFacturaVentaPOSPedidoInsumo = 1000027,
        DocFacturaVentaPOSRestaurante = 1000028,
        DocFacturaVentaPOSRestauranteGastroApp = 1000029,
        DocFacturaVentaPedido = 1000030,
        DocFacturaVentaPersistente = 1000031,
        DocFacturaVentaProduccion = 1000032,
        DocFacturaVentaProduccionPersistente = 1000033,
        DocFacturaVentaProduccionProgramada = 1000034,
        DocFacturaVentaProgramada = 1000035,
        DocFacturaVentaRestauranteMotoAPP = 1000036,
        DocFacturasCotizacion = 1000037,
        DocFacturasPedido = 1000038,
        DocFacturasProveedor = 1000039,
        DocIOA = 1000040,
        DocItemsLoteVendido = 1000041,
        DocManifiestosArriboDeMercancia = 1000042,
        DocNCANULACIONPARCIAL = 1000043,
        DocNotasCredito = 1000044,
        DocNotasDebito = 1000045,
        DocNotasDebitoPOS = 1000046,
        DocOrdenesProduccion = 1000047,
        DocOrdenesProduccionPersistente = 1000048,
        DocOrdenesProduccionProgramada = 1000049,
        DocOrdenesTrabajo = 1000050,
        DocPagoPedidos = 1000051,
        DocPedidos = 1000052,
        DocPreciosPorCantidadVentas = 1000053,
        DocPreciosPorCantidadVentasFlexible = 1000054,
        DocPreciosPorCantidadVentasPersistente = 1000055,
        DocPreciosPorCantidadVentasProduccion = 1000056,
        DocPreciosPorCantidadVentasProduccionPersistente = 1000057,
        DocPreciosPorCantidadVentasProduccionProgramada = 1000058,
        DocPreciosPorCantidadVentasProgramada = 1000059,
        DocRemisiones = 1000060,
        DocRemisionesPOS = 1000061,
        DocReservaHabitaciones = 1000062,
        DocSalidaAlmacenSiembraVoladora = 1000063,
        DocSolicitudCredito = 1000064,
        DocUbicaciones = 1000065,
        DocumentosDePreventa = 1000066,
        ECommerce = 1000067,
        EgresosAlquiler = 1000068,
        EgresosPosposteo = 1000069,
        EgresosVentas = 1000070,
        EngineDocumentViewTask = 1000071,
        FACTURAS = 1000072,
        FEV_RIPS = 1000073,
        FIndustria = 1000074,
        FacturacionElectronica = 1000075,
        GenerarProduccion = 1000076,
        GuiaTransporteExportaciones = 1000077,
        HOT = 1000078,
        INVMMT = 1000079,
        IngresosPosposteo = 1000080,
        Inventario_Facturacion = 1000081,
        Inventario_Remision = 1000082,
        LiquidacionDeNomina = 1000083,
        LiquidacionExpExtemExtree = 1000084,
        MERLIN_FACTURACION_EGRESOS = 1000085,
        MERLIN_FACTURACION_INGRESOS = 1000086,
        MERORD = 1000087,
        ModificacionDocumentoAlquiler = 1000088,
        ModificacionDocumentoCompra = 1000089,
        ModificacionDocumentoVenta = 1000090,
        ModificacionNotaDebito = 1000091,
        NOMINA = 1000092,
        NOTAS_CARTERA_CR = 1000093,
        NOTAS_CARTERA_DB = 1000094,
        NT = 1000095,
        ORDEN_DE_SERVICIO = 1000096,
        ORDINV = 1000097,
        OrdenesDeServicio = 1000098,
        PConsignaciones = 1000099,
        ParquingOrder = 1000100,
        PedidosAlquiler = 1000101,
        PedidosHotel = 1000102,
        Pedidos_Alacarta_ABH = 1000103,
        Plazas = 1000104,
        Produccion = 1000105,
        Proveedores_OtrosIngresos_Egresos = 1000106,
        QuotationOrder = 1000107,
        QuotationOrderLease = 1000108,
        Recepcion = 1000109,
        Reserva_Eventos_ABH = 1000110,
        ReservasTransaccional = 1000111,
        SERVICIOS = 1000112,
        SaldoAFavor = 1000113,
        Salud = 1000114,
        Servicios = 1000115,
        Tesoreria = 1000116,
        TiquetesEgresosPos = 1000117,
        VENDER = 1000118,
        VentasBienes = 1000119,
        VentasSustitutoOtrosIngresosEgresosRecaudoOC = 1000120,
        WHM_RESERVA = 1000121,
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
        Ninguno = Nodefinido,
        Alquileres = RentaActivos,
        Compras = ComprasComprobanteEntrada,
        COMPRAS = ComprasComprobanteEntrada,
        Inventario = InventarioES,
        Inventarios = InventarioES,
        Remisiones = RemisionesVentas,
        RemisionVentas = RemisionesVentas,
        REMISIONES = RemisionesVentas,
        F = Ventas,
        R = RemisionesVentas,
        P = PedidoDeVenta,
        PEDIDOS = PedidoDeVenta,
        FACTURACION = Ventas,
        Facturacion = Ventas,
        FacturacionVenta = Ventas,
        Facturacion_Plus = Ventas,
        FacturacionPOS = VentasPos,
        Cxc_Abonos = ReciboDeCaja,
        NotasCredito = VentasNotasCr,
        NotasCrédito = VentasNotasCr,
        NOTAS_CREDITO = VentasNotasCr,
        NotasDebito = VentasNotasDb,
        DevolucionEnCompras = ComprasDevoluciones,
        INDEFINIDO = Nodefinido,
        NoAplica = Nodefinido,
        Merlin_Inventario_Ajuste_Fisico = InventarioAjuste,
        InventarioFisico = InventarioAjuste,
        Traslados = TrasladoInventarios,
        TRASLADOS_POS = TrasladoPosACxC,
        AnticiposDeClientes = AnticiposVentas,
        ANTICIPOS = AnticiposVentas,
        CuentasPorPagar = CuentasXPagar,
        CarteraCxP = Cartera_Compras,
        TESORERIA = Tesoreria
    }
}
