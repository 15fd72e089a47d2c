namespace EvvaRex.Recursos.Lenguaje {
    public partial class Labels {
        
        public static string PARQUEADERO_ImprimiendoTiquete {
            get {
                return ResourceManager.GetString("PARQUEADERO_ImprimiendoTiquete", resourceCulture);
            }
        }
        
        public static string PARQUEADERO_NombreDocumentoPorDefecto {
            get {
                return ResourceManager.GetString("PARQUEADERO_NombreDocumentoPorDefecto", resourceCulture);
            }
        }
        
        public static string PARQUEADERO_RegistrandoCobro {
            get {
                return ResourceManager.GetString("PARQUEADERO_RegistrandoCobro", resourceCulture);
            }
        }
        
        public static string PARQUEADERO_RegistrandoIngreso {
            get {
                return ResourceManager.GetString("PARQUEADERO_RegistrandoIngreso", resourceCulture);
            }
        }
        
        public static string PARQUEADERO_ReimprimirFacturaSalida {
            get {
                return ResourceManager.GetString("PARQUEADERO_ReimprimirFacturaSalida", resourceCulture);
            }
        }
        
        public static string PARQUEADERO_AplicarParqueadero {
            get {
                return ResourceManager.GetString("PARQUEADERO_AplicarParqueadero", resourceCulture);
            }
        }
        
        public static string PARQUEADERO_CheckoutTitulo {
            get {
                return ResourceManager.GetString("PARQUEADERO_CheckoutTitulo", resourceCulture);
            }
        }
        
        public static string PARQUEADERO_ConfirmarSesion {
            get {
                return ResourceManager.GetString("PARQUEADERO_ConfirmarSesion", resourceCulture);
            }
        }
        
        public static string PARQUEADERO_CortesiaAplicada {
            get {
                return ResourceManager.GetString("PARQUEADERO_CortesiaAplicada", resourceCulture);
            }
        }
        
        public static string PARQUEADERO_CortesiaVistaPrevia {
            get {
                return ResourceManager.GetString("PARQUEADERO_CortesiaVistaPrevia", resourceCulture);
            }
        }
        
        public static string PARQUEADERO_EscanearTiqueteIngreso {
            get {
                return ResourceManager.GetString("PARQUEADERO_EscanearTiqueteIngreso", resourceCulture);
            }
        }
        
        public static string PARQUEADERO_GraciaEntradaSinCargo {
            get {
                return ResourceManager.GetString("PARQUEADERO_GraciaEntradaSinCargo", resourceCulture);
            }
        }
        
        public static string PARQUEADERO_IngresarPlaca {
            get {
                return ResourceManager.GetString("PARQUEADERO_IngresarPlaca", resourceCulture);
            }
        }
        
        public static string PARQUEADERO_OmitirParqueadero {
            get {
                return ResourceManager.GetString("PARQUEADERO_OmitirParqueadero", resourceCulture);
            }
        }
        
        public static string PARQUEADERO_SinCargoParqueadero {
            get {
                return ResourceManager.GetString("PARQUEADERO_SinCargoParqueadero", resourceCulture);
            }
        }
        
        public static string PARQUEADERO_TituloTiqueteIngreso {
            get {
                return ResourceManager.GetString("PARQUEADERO_TituloTiqueteIngreso", resourceCulture);
            }
        }
        
        public static string PARQUEADERO_ValidandoSalida {
            get {
                return ResourceManager.GetString("PARQUEADERO_ValidandoSalida", resourceCulture);
            }
        }
        
        public static string PEDIDOS_AdministradorPedidos {
            get {
                return ResourceManager.GetString("PEDIDOS_AdministradorPedidos", resourceCulture);
            }
        }
        
        public static string PEDIDOS_AplicarComandoAtodos {
            get {
                return ResourceManager.GetString("PEDIDOS_AplicarComandoAtodos", resourceCulture);
            }
        }
        
        public static string PEDIDOS_EstadoAnterior {
            get {
                return ResourceManager.GetString("PEDIDOS_EstadoAnterior", resourceCulture);
            }
        }
        
        public static string PEDIDOS_EstadoCerrado {
            get {
                return ResourceManager.GetString("PEDIDOS_EstadoCerrado", resourceCulture);
            }
        }
        
        public static string PEDIDOS_EstadoInicial {
            get {
                return ResourceManager.GetString("PEDIDOS_EstadoInicial", resourceCulture);
            }
        }
        
        public static string PEDIDOS_EstadoSiguiente {
            get {
                return ResourceManager.GetString("PEDIDOS_EstadoSiguiente", resourceCulture);
            }
        }
        
        public static string PEDIDOS_ImprimirOrdenDespacho {
            get {
                return ResourceManager.GetString("PEDIDOS_ImprimirOrdenDespacho", resourceCulture);
            }
        }
        
        public static string PEDIDOS_IncluirCerradosEnConsulta {
            get {
                return ResourceManager.GetString("PEDIDOS_IncluirCerradosEnConsulta", resourceCulture);
            }
        }
        
        public static string PEDIDOS_MoverAUnEstado {
            get {
                return ResourceManager.GetString("PEDIDOS_MoverAUnEstado", resourceCulture);
            }
        }
        
        public static string PEDIDOS_NoPuedesModificarElPedido {
            get {
                return ResourceManager.GetString("PEDIDOS_NoPuedesModificarElPedido", resourceCulture);
            }
        }
        
        public static string PEDIDOS_NoPuedesRealizarDespachos {
            get {
                return ResourceManager.GetString("PEDIDOS_NoPuedesRealizarDespachos", resourceCulture);
            }
        }
        
        public static string PEDIDOS_NoPuedesTransportar {
            get {
                return ResourceManager.GetString("PEDIDOS_NoPuedesTransportar", resourceCulture);
            }
        }
        
        public static string PEDIDOS_Pedidos {
            get {
                return ResourceManager.GetString("PEDIDOS_Pedidos", resourceCulture);
            }
        }
        
        public static string PEDIDOS_PuedesModificarElPedido {
            get {
                return ResourceManager.GetString("PEDIDOS_PuedesModificarElPedido", resourceCulture);
            }
        }
        
        public static string PEDIDOS_PuedesRealizarDespachos {
            get {
                return ResourceManager.GetString("PEDIDOS_PuedesRealizarDespachos", resourceCulture);
            }
        }
        
        public static string PEDIDOS_PuedesTransportar {
            get {
                return ResourceManager.GetString("PEDIDOS_PuedesTransportar", resourceCulture);
            }
        }
        
        public static string PEDIDOS_TituloClientes {
            get {
                return ResourceManager.GetString("PEDIDOS_TituloClientes", resourceCulture);
            }
        }
        
        public static string PLUGINS_ReclasificarItems {
            get {
                return ResourceManager.GetString("PLUGINS_ReclasificarItems", resourceCulture);
            }
        }
        
        public static string POS_AbrirCajon {
            get {
                return ResourceManager.GetString("POS_AbrirCajon", resourceCulture);
            }
        }
        
        public static string POS_Actualizar {
            get {
                return ResourceManager.GetString("POS_Actualizar", resourceCulture);
            }
        }
        
        public static string POS_CambiandoTercero {
            get {
                return ResourceManager.GetString("POS_CambiandoTercero", resourceCulture);
            }
        }
        
        public static string POS_CambiarCantidad {
            get {
                return ResourceManager.GetString("POS_CambiarCantidad", resourceCulture);
            }
        }
        
        public static string POS_Cancelar {
            get {
                return ResourceManager.GetString("POS_Cancelar", resourceCulture);
            }
        }
        
        public static string POS_CodigoNoEncontrado {
            get {
                return ResourceManager.GetString("POS_CodigoNoEncontrado", resourceCulture);
            }
        }
        
        public static string POS_Confirmar {
            get {
                return ResourceManager.GetString("POS_Confirmar", resourceCulture);
            }
        }
        
        public static string POS_ConfirmarDevolucion {
            get {
                return ResourceManager.GetString("POS_ConfirmarDevolucion", resourceCulture);
            }
        }
        
        public static string POS_ConfirmarRemision {
            get {
                return ResourceManager.GetString("POS_ConfirmarRemision", resourceCulture);
            }
        }
        
        public static string POS_ConsultarCortesX {
            get {
                return ResourceManager.GetString("POS_ConsultarCortesX", resourceCulture);
            }
        }
        
        public static string POS_DatafonoRequerido {
            get {
                return ResourceManager.GetString("POS_DatafonoRequerido", resourceCulture);
            }
        }
        
        public static string POS_DescuentoItem {
            get {
                return ResourceManager.GetString("POS_DescuentoItem", resourceCulture);
            }
        }
        
        public static string POS_DescuentoPieDePagina {
            get {
                return ResourceManager.GetString("POS_DescuentoPieDePagina", resourceCulture);
            }
        }
        
        public static string POS_DocumentosAbiertos {
            get {
                return ResourceManager.GetString("POS_DocumentosAbiertos", resourceCulture);
            }
        }
        
        public static string POS_EliminandoItem {
            get {
                return ResourceManager.GetString("POS_EliminandoItem", resourceCulture);
            }
        }
        
        public static string POS_EsperandoElDatafono {
            get {
                return ResourceManager.GetString("POS_EsperandoElDatafono", resourceCulture);
            }
        }
        
        public static string POS_EsperandoRespuestaDelDatafono {
            get {
                return ResourceManager.GetString("POS_EsperandoRespuestaDelDatafono", resourceCulture);
            }
        }
        
        public static string POS_F02_Precios {
            get {
                return ResourceManager.GetString("POS_F02_Precios", resourceCulture);
            }
        }
        
        public static string POS_F04_CrearCorteX {
            get {
                return ResourceManager.GetString("POS_F04_CrearCorteX", resourceCulture);
            }
        }
        
        public static string POS_F08 {
            get {
                return ResourceManager.GetString("POS_F08", resourceCulture);
            }
        }
        
        public static string POS_F08_CapturarPeso {
            get {
                return ResourceManager.GetString("POS_F08_CapturarPeso", resourceCulture);
            }
        }
        
        public static string POS_F10_Descuento {
            get {
                return ResourceManager.GetString("POS_F10_Descuento", resourceCulture);
            }
        }
        
        public static string POS_F10_Remision {
            get {
                return ResourceManager.GetString("POS_F10_Remision", resourceCulture);
            }
        }
        
        public static string POS_F11_Devolucion {
            get {
                return ResourceManager.GetString("POS_F11_Devolucion", resourceCulture);
            }
        }
        
        public static string POS_F11_EliminarItem {
            get {
                return ResourceManager.GetString("POS_F11_EliminarItem", resourceCulture);
            }
        }
        
        public static string POS_Factura_POS {
            get {
                return ResourceManager.GetString("POS_Factura_POS", resourceCulture);
            }
        }
        
        public static string POS_Factura_POS_Electronica {
            get {
                return ResourceManager.GetString("POS_Factura_POS_Electronica", resourceCulture);
            }
        }
        
        public static string POS_FacturaElectronica {
            get {
                return ResourceManager.GetString("POS_FacturaElectronica", resourceCulture);
            }
        }
        
        public static string POS_Guardar {
            get {
                return ResourceManager.GetString("POS_Guardar", resourceCulture);
            }
        }
        
        public static string POS_GuardarCorte {
            get {
                return ResourceManager.GetString("POS_GuardarCorte", resourceCulture);
            }
        }
        
        public static string POS_NadaSeleccionado {
            get {
                return ResourceManager.GetString("POS_NadaSeleccionado", resourceCulture);
            }
        }
        
        public static string POS_Nuevo {
            get {
                return ResourceManager.GetString("POS_Nuevo", resourceCulture);
            }
        }
        
        public static string POS_NuevoTercero {
            get {
                return ResourceManager.GetString("POS_NuevoTercero", resourceCulture);
            }
        }
        
        public static string POS_PrecioVenta {
            get {
                return ResourceManager.GetString("POS_PrecioVenta", resourceCulture);
            }
        }
        
        public static string POS_RecibiendoDatosCierre {
            get {
                return ResourceManager.GetString("POS_RecibiendoDatosCierre", resourceCulture);
            }
        }
        
        public static string POS_ShiftF09_ReimprimirPos {
            get {
                return ResourceManager.GetString("POS_ShiftF09_ReimprimirPos", resourceCulture);
            }
        }
        
        public static string POS_TarjetaRequerida {
            get {
                return ResourceManager.GetString("POS_TarjetaRequerida", resourceCulture);
            }
        }
        
        public static string POS_TotalTrasladoCxC {
            get {
                return ResourceManager.GetString("POS_TotalTrasladoCxC", resourceCulture);
            }
        }
        
        public static string POS_TrasladarCxC {
            get {
                return ResourceManager.GetString("POS_TrasladarCxC", resourceCulture);
            }
        }
        
        public static string PRECIOS_CambioPrecioDesdeExcel {
            get {
                return ResourceManager.GetString("PRECIOS_CambioPrecioDesdeExcel", resourceCulture);
            }
        }
        
        public static string PRECIOS_FechaActivacion {
            get {
                return ResourceManager.GetString("PRECIOS_FechaActivacion", resourceCulture);
            }
        }
        
        public static string PRECIOS_GestorPrecios {
            get {
                return ResourceManager.GetString("PRECIOS_GestorPrecios", resourceCulture);
            }
        }
        
        public static string PRECIOS_GuardarComoPrecioNuevo {
            get {
                return ResourceManager.GetString("PRECIOS_GuardarComoPrecioNuevo", resourceCulture);
            }
        }
        
        public static string PRECIOS_IgnorarCambioSugerido {
            get {
                return ResourceManager.GetString("PRECIOS_IgnorarCambioSugerido", resourceCulture);
            }
        }
        
        public static string PRECIOS_ImpuestoIncluido {
            get {
                return ResourceManager.GetString("PRECIOS_ImpuestoIncluido", resourceCulture);
            }
        }
        
        public static string PRECIOS_ListaPrecios {
            get {
                return ResourceManager.GetString("PRECIOS_ListaPrecios", resourceCulture);
            }
        }
        
        public static string PRECIOS_ModificarPrecioEnLista {
            get {
                return ResourceManager.GetString("PRECIOS_ModificarPrecioEnLista", resourceCulture);
            }
        }
        
        public static string PRECIOS_PrecioActual {
            get {
                return ResourceManager.GetString("PRECIOS_PrecioActual", resourceCulture);
            }
        }
        
        public static string PRECIOS_PrecioNuevo {
            get {
                return ResourceManager.GetString("PRECIOS_PrecioNuevo", resourceCulture);
            }
        }
        
        public static string PRECIOS_PrecioSugerido {
            get {
                return ResourceManager.GetString("PRECIOS_PrecioSugerido", resourceCulture);
            }
        }
        
        public static string PRECIOS_RevisarPrecioSugerido {
            get {
                return ResourceManager.GetString("PRECIOS_RevisarPrecioSugerido", resourceCulture);
            }
        }
        
        public static string PRECIOS_UtilidadEsperada {
            get {
                return ResourceManager.GetString("PRECIOS_UtilidadEsperada", resourceCulture);
            }
        }
        
        public static string PRESUPUESTOS_PresupuestoAnuladoCitas {
            get {
                return ResourceManager.GetString("PRESUPUESTOS_PresupuestoAnuladoCitas", resourceCulture);
            }
        }
        
        public static string PRESUPUESTOS_Titulo {
            get {
                return ResourceManager.GetString("PRESUPUESTOS_Titulo", resourceCulture);
            }
        }
        
        public static string PROCESOS_CambiarFecha {
            get {
                return ResourceManager.GetString("PROCESOS_CambiarFecha", resourceCulture);
            }
        }
        
        public static string PROCESOS_CompletaParametros {
            get {
                return ResourceManager.GetString("PROCESOS_CompletaParametros", resourceCulture);
            }
        }
        
        public static string PROCESOS_Confirmar {
            get {
                return ResourceManager.GetString("PROCESOS_Confirmar", resourceCulture);
            }
        }
        
        public static string PROCESOS_ConfirmarReprocesCarteraTotal {
            get {
                return ResourceManager.GetString("PROCESOS_ConfirmarReprocesCarteraTotal", resourceCulture);
            }
        }
        
        public static string PROCESOS_DocumentosHuerfanos {
            get {
                return ResourceManager.GetString("PROCESOS_DocumentosHuerfanos", resourceCulture);
            }
        }
        
        public static string PROCESOS_DocumentosHuerfanosDescripcion {
            get {
                return ResourceManager.GetString("PROCESOS_DocumentosHuerfanosDescripcion", resourceCulture);
            }
        }
        
        public static string PROCESOS_QuitarMarcaDeImpresion {
            get {
                return ResourceManager.GetString("PROCESOS_QuitarMarcaDeImpresion", resourceCulture);
            }
        }
        
        public static string PROCESOS_ReenviarDocElectronico {
            get {
                return ResourceManager.GetString("PROCESOS_ReenviarDocElectronico", resourceCulture);
            }
        }
        
        public static string PROCESOS_ReprocesarCarteraMerlinTercero {
            get {
                return ResourceManager.GetString("PROCESOS_ReprocesarCarteraMerlinTercero", resourceCulture);
            }
        }
        
        public static string PROCESOS_ReprocesarCarteraTotal {
            get {
                return ResourceManager.GetString("PROCESOS_ReprocesarCarteraTotal", resourceCulture);
            }
        }
        
        public static string PROCESOS_RevivirConsecutivo {
            get {
                return ResourceManager.GetString("PROCESOS_RevivirConsecutivo", resourceCulture);
            }
        }
        
        public static string PRODUCCION_DetalleOrdenProduccion {
            get {
                return ResourceManager.GetString("PRODUCCION_DetalleOrdenProduccion", resourceCulture);
            }
        }
        
        public static string PRODUCCION_GenerarOpAlVender {
            get {
                return ResourceManager.GetString("PRODUCCION_GenerarOpAlVender", resourceCulture);
            }
        }
        
        public static string PRODUCCION_ItemProducir {
            get {
                return ResourceManager.GetString("PRODUCCION_ItemProducir", resourceCulture);
            }
        }
        
        public static string PRODUCCION_Tercerorelacionado {
            get {
                return ResourceManager.GetString("PRODUCCION_Tercerorelacionado", resourceCulture);
            }
        }
        
        public static string PRODUCCION_Titulo {
            get {
                return ResourceManager.GetString("PRODUCCION_Titulo", resourceCulture);
            }
        }
        
        public static string PROMO_DiaSinIva {
            get {
                return ResourceManager.GetString("PROMO_DiaSinIva", resourceCulture);
            }
        }
        
        public static string PROPIEDADHORIZONTAL_Inmueble {
            get {
                return ResourceManager.GetString("PROPIEDADHORIZONTAL_Inmueble", resourceCulture);
            }
        }
        
        public static string PUBLICAR_Publicar {
            get {
                return ResourceManager.GetString("PUBLICAR_Publicar", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_ActivoFijo {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_ActivoFijo", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_Alquilable {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_Alquilable", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_BotonAlquiler {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_BotonAlquiler", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_CantidadAverias {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_CantidadAverias", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_CantidadAveriasAnterior {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_CantidadAveriasAnterior", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_CantidadLiquidadaAnterior {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_CantidadLiquidadaAnterior", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_CantidadLiquidar {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_CantidadLiquidar", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_FechaEntrega {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_FechaEntrega", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_FechaFinalAlquiler {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_FechaFinalAlquiler", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_FechaInicialAlquiler {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_FechaInicialAlquiler", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_FechaLiquidar {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_FechaLiquidar", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_Fecharecoger {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_Fecharecoger", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_FechaUltimaLiquidacionPorFecha {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_FechaUltimaLiquidacionPorFecha", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_FinEvento {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_FinEvento", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_InfoAlquiler {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_InfoAlquiler", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_InicioEvento {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_InicioEvento", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_Liquidar {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_Liquidar", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_liquidarCompleto {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_liquidarCompleto", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_LiquidarFactura {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_LiquidarFactura", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_LiquidarFacturaParcial {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_LiquidarFacturaParcial", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_LiquidarRemision {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_LiquidarRemision", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_LiquidarRemisionParcial {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_LiquidarRemisionParcial", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_OcupacionActivos {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_OcupacionActivos", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_OpcionesRentaActivos {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_OpcionesRentaActivos", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_PeriodosAlquilerALiquidar {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_PeriodosAlquilerALiquidar", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_RevisarLiquidar {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_RevisarLiquidar", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_Titulo {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_Titulo", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_UmAlquiler {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_UmAlquiler", resourceCulture);
            }
        }
        
        public static string RENTAACTIVOS_UnidadDemedidaAlquiler {
            get {
                return ResourceManager.GetString("RENTAACTIVOS_UnidadDemedidaAlquiler", resourceCulture);
            }
        }
        
        public static string REPORTES_OrdenarPorUtilidadAscencente {
            get {
                return ResourceManager.GetString("REPORTES_OrdenarPorUtilidadAscencente", resourceCulture);
            }
        }
        
        public static string REPORTES_OrdenarPorUtilidadDescencente {
            get {
                return ResourceManager.GetString("REPORTES_OrdenarPorUtilidadDescencente", resourceCulture);
            }
        }
        
        public static string REPORTES_OrdernarPorItemListaPrecios {
            get {
                return ResourceManager.GetString("REPORTES_OrdernarPorItemListaPrecios", resourceCulture);
            }
        }
        
        public static string REPORTES_OrdernarPorListaPreciosItem {
            get {
                return ResourceManager.GetString("REPORTES_OrdernarPorListaPreciosItem", resourceCulture);
            }
        }
        
        public static string REPORTES_OrdernarPorListaPreciosNombreItem {
            get {
                return ResourceManager.GetString("REPORTES_OrdernarPorListaPreciosNombreItem", resourceCulture);
            }
        }
        
        public static string REPORTES_OrdernarPorNombreItemListaPrecios {
            get {
                return ResourceManager.GetString("REPORTES_OrdernarPorNombreItemListaPrecios", resourceCulture);
            }
        }
        
        public static string REPORTES_Reportes {
            get {
                return ResourceManager.GetString("REPORTES_Reportes", resourceCulture);
            }
        }
        
        public static string REPORTES_ReportesDisponibles {
            get {
                return ResourceManager.GetString("REPORTES_ReportesDisponibles", resourceCulture);
            }
        }
        
        public static string REPORTES_SeleccionaUnReporteDelListado {
            get {
                return ResourceManager.GetString("REPORTES_SeleccionaUnReporteDelListado", resourceCulture);
            }
        }
        
        public static string REPORTES_SoloExportableExcel {
            get {
                return ResourceManager.GetString("REPORTES_SoloExportableExcel", resourceCulture);
            }
        }
        
        public static string SALUD_Actividad {
            get {
                return ResourceManager.GetString("SALUD_Actividad", resourceCulture);
            }
        }
        
        public static string SALUD_AdministrarContratosEntidad {
            get {
                return ResourceManager.GetString("SALUD_AdministrarContratosEntidad", resourceCulture);
            }
        }
        
        public static string SALUD_AgregarPersonasQueAtienden {
            get {
                return ResourceManager.GetString("SALUD_AgregarPersonasQueAtienden", resourceCulture);
            }
        }
        
        public static string SALUD_ArchivoRipImplementado {
            get {
                return ResourceManager.GetString("SALUD_ArchivoRipImplementado", resourceCulture);
            }
        }
        
        public static string SALUD_Aseguradora {
            get {
                return ResourceManager.GetString("SALUD_Aseguradora", resourceCulture);
            }
        }
        
        public static string SALUD_AtencionOdontologicaTitulo {
            get {
                return ResourceManager.GetString("SALUD_AtencionOdontologicaTitulo", resourceCulture);
            }
        }
        
        public static string SALUD_ContratoEntidadActivo {
            get {
                return ResourceManager.GetString("SALUD_ContratoEntidadActivo", resourceCulture);
            }
        }
        
        public static string SALUD_ContratoEntidadFechaFinal {
            get {
                return ResourceManager.GetString("SALUD_ContratoEntidadFechaFinal", resourceCulture);
            }
        }
        
        public static string SALUD_ContratoEntidadFechaInicial {
            get {
                return ResourceManager.GetString("SALUD_ContratoEntidadFechaInicial", resourceCulture);
            }
        }
        
        public static string SALUD_ContratoEntidadIdContrato {
            get {
                return ResourceManager.GetString("SALUD_ContratoEntidadIdContrato", resourceCulture);
            }
        }
        
        public static string SALUD_ContratoEntidadNombre {
            get {
                return ResourceManager.GetString("SALUD_ContratoEntidadNombre", resourceCulture);
            }
        }
        
        public static string SALUD_ContratoEntidadPlanBeneficios {
            get {
                return ResourceManager.GetString("SALUD_ContratoEntidadPlanBeneficios", resourceCulture);
            }
        }
        
        public static string SALUD_DetallePresupuesto {
            get {
                return ResourceManager.GetString("SALUD_DetallePresupuesto", resourceCulture);
            }
        }
        
        public static string SALUD_Empresa {
            get {
                return ResourceManager.GetString("SALUD_Empresa", resourceCulture);
            }
        }
        
        public static string SALUD_Esquemas {
            get {
                return ResourceManager.GetString("SALUD_Esquemas", resourceCulture);
            }
        }
        
        public static string SALUD_EsquemaSeleccionado {
            get {
                return ResourceManager.GetString("SALUD_EsquemaSeleccionado", resourceCulture);
            }
        }
        
        public static string SALUD_FechaNacimiento {
            get {
                return ResourceManager.GetString("SALUD_FechaNacimiento", resourceCulture);
            }
        }
        
        public static string SALUD_GeneradorRips {
            get {
                return ResourceManager.GetString("SALUD_GeneradorRips", resourceCulture);
            }
        }
        
        public static string SALUD_GenerandoRIPS {
            get {
                return ResourceManager.GetString("SALUD_GenerandoRIPS", resourceCulture);
            }
        }
        
        public static string SALUD_GenerarRips {
            get {
                return ResourceManager.GetString("SALUD_GenerarRips", resourceCulture);
            }
        }
        
        public static string SALUD_FevRipsPorCitas {
            get {
                return ResourceManager.GetString("SALUD_FevRipsPorCitas", resourceCulture);
            }
        }
        
        public static string SALUD_FevRipsPorFacturas {
            get {
                return ResourceManager.GetString("SALUD_FevRipsPorFacturas", resourceCulture);
            }
        }
        
        public static string SALUD_FevRipsVistaPrevia {
            get {
                return ResourceManager.GetString("SALUD_FevRipsVistaPrevia", resourceCulture);
            }
        }
        
        public static string SALUD_FevRipsVincular {
            get {
                return ResourceManager.GetString("SALUD_FevRipsVincular", resourceCulture);
            }
        }
        
        public static string SALUD_FevRipsFacturar {
            get {
                return ResourceManager.GetString("SALUD_FevRipsFacturar", resourceCulture);
            }
        }
        
        public static string SALUD_FevRipsGenerarJson {
            get {
                return ResourceManager.GetString("SALUD_FevRipsGenerarJson", resourceCulture);
            }
        }
        
        public static string SALUD_FevRipsTransferir {
            get {
                return ResourceManager.GetString("SALUD_FevRipsTransferir", resourceCulture);
            }
        }
        
        public static string SALUD_FevRipsStrIdDocumentoVincular {
            get {
                return ResourceManager.GetString("SALUD_FevRipsStrIdDocumentoVincular", resourceCulture);
            }
        }
        
        public static string SALUD_FevRipsPreviewResumen {
            get {
                return ResourceManager.GetString("SALUD_FevRipsPreviewResumen", resourceCulture);
            }
        }
        
        public static string SALUD_FevRipsTransferirConfirmacion {
            get {
                return ResourceManager.GetString("SALUD_FevRipsTransferirConfirmacion", resourceCulture);
            }
        }
        
        public static string SALUD_HojasDeTrabajo {
            get {
                return ResourceManager.GetString("SALUD_HojasDeTrabajo", resourceCulture);
            }
        }
        
        public static string SALUD_InfoRips {
            get {
                return ResourceManager.GetString("SALUD_InfoRips", resourceCulture);
            }
        }
        
        public static string SALUD_Mascota {
            get {
                return ResourceManager.GetString("SALUD_Mascota", resourceCulture);
            }
        }
        
        public static string SALUD_NivelSalarial {
            get {
                return ResourceManager.GetString("SALUD_NivelSalarial", resourceCulture);
            }
        }
        
        public static string SALUD_OdontoPieza {
            get {
                return ResourceManager.GetString("SALUD_OdontoPieza", resourceCulture);
            }
        }
        
        public static string SALUD_Operacion {
            get {
                return ResourceManager.GetString("SALUD_Operacion", resourceCulture);
            }
        }
        
        public static string SALUD_OrdenAseguradora {
            get {
                return ResourceManager.GetString("SALUD_OrdenAseguradora", resourceCulture);
            }
        }
        
        public static string SALUD_OrigenPresupuestoOdontologico {
            get {
                return ResourceManager.GetString("SALUD_OrigenPresupuestoOdontologico", resourceCulture);
            }
        }
        
        public static string SALUD_Paciente {
            get {
                return ResourceManager.GetString("SALUD_Paciente", resourceCulture);
            }
        }
    }
}
