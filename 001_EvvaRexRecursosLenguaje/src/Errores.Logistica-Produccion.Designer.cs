namespace EvvaRex.Recursos.Lenguaje {
    public partial class Errores {

        public static string LOGISTICA_NoSePudoGuardarDetalleGuia {
            get {
                return ResourceManager.GetString("LOGISTICA_NoSePudoGuardarDetalleGuia", resourceCulture);
            }
        }

        public static string LOGISTICA_NoSePudoLiarSinTipoEmpaque {
            get {
                return ResourceManager.GetString("LOGISTICA_NoSePudoLiarSinTipoEmpaque", resourceCulture);
            }
        }

        public static string LOGISTICA_NoSePudoRecuperarDtosGuia {
            get {
                return ResourceManager.GetString("LOGISTICA_NoSePudoRecuperarDtosGuia", resourceCulture);
            }
        }

        public static string LOGISTICA_NoSePuedeArmarLios {
            get {
                return ResourceManager.GetString("LOGISTICA_NoSePuedeArmarLios", resourceCulture);
            }
        }

        public static string LOGISTICA_NoSePuedeGenerarGuiaRemisiones {
            get {
                return ResourceManager.GetString("LOGISTICA_NoSePuedeGenerarGuiaRemisiones", resourceCulture);
            }
        }

        public static string LOGISTICA_OrdenFijaNoHaSeleccionadoDia {
            get {
                return ResourceManager.GetString("LOGISTICA_OrdenFijaNoHaSeleccionadoDia", resourceCulture);
            }
        }

        public static string LOGISTICA_OrdenFijaSinCrear {
            get {
                return ResourceManager.GetString("LOGISTICA_OrdenFijaSinCrear", resourceCulture);
            }
        }

        public static string LOGISTICA_OrdenFijaSinDetalle {
            get {
                return ResourceManager.GetString("LOGISTICA_OrdenFijaSinDetalle", resourceCulture);
            }
        }

        public static string LOGISTICA_OrdenFijaSinFrecuencia {
            get {
                return ResourceManager.GetString("LOGISTICA_OrdenFijaSinFrecuencia", resourceCulture);
            }
        }

        public static string LOGISTICA_RemisionYaSeIncluyoEnOtraGuiaTransporte {
            get {
                return ResourceManager.GetString("LOGISTICA_RemisionYaSeIncluyoEnOtraGuiaTransporte", resourceCulture);
            }
        }

        public static string LOGISTICA_TipoEmpaqueRequerido {
            get {
                return ResourceManager.GetString("LOGISTICA_TipoEmpaqueRequerido", resourceCulture);
            }
        }

        public static string LOGISTICA_TipoEmpaqueSinEquivalenciaFull {
            get {
                return ResourceManager.GetString("LOGISTICA_TipoEmpaqueSinEquivalenciaFull", resourceCulture);
            }
        }

        public static string MANTENIMIENTO_FaltaRutabackUp {
            get {
                return ResourceManager.GetString("MANTENIMIENTO_FaltaRutabackUp", resourceCulture);
            }
        }

        public static string MANTENIMIENTO_MarcadoParaCambioCBC {
            get {
                return ResourceManager.GetString("MANTENIMIENTO_MarcadoParaCambioCBC", resourceCulture);
            }
        }

        public static string MANTENIMIENTO_RutabackUpIncorrecta {
            get {
                return ResourceManager.GetString("MANTENIMIENTO_RutabackUpIncorrecta", resourceCulture);
            }
        }

        public static string MANTENIMIENTO_RutabackUpOtros {
            get {
                return ResourceManager.GetString("MANTENIMIENTO_RutabackUpOtros", resourceCulture);
            }
        }

        public static string MAUI_LocalHostLoginFallido {
            get {
                return ResourceManager.GetString("MAUI_LocalHostLoginFallido", resourceCulture);
            }
        }

        public static string MAUI_LocalHostUrlNoConfigurada {
            get {
                return ResourceManager.GetString("MAUI_LocalHostUrlNoConfigurada", resourceCulture);
            }
        }

        public static string MEDIOSPAGO_DescripcionRequerida {
            get {
                return ResourceManager.GetString("MEDIOSPAGO_DescripcionRequerida", resourceCulture);
            }
        }

        public static string MEDIOSPAGO_MasDeUnTipo {
            get {
                return ResourceManager.GetString("MEDIOSPAGO_MasDeUnTipo", resourceCulture);
            }
        }

        public static string MEDIOSPAGO_NoSePudoEliminar {
            get {
                return ResourceManager.GetString("MEDIOSPAGO_NoSePudoEliminar", resourceCulture);
            }
        }

        public static string MEDIOSPAGO_OrdenPosAsignadoAOtroMedio {
            get {
                return ResourceManager.GetString("MEDIOSPAGO_OrdenPosAsignadoAOtroMedio", resourceCulture);
            }
        }

        public static string MEDIOSPAGO_SinClasificar {
            get {
                return ResourceManager.GetString("MEDIOSPAGO_SinClasificar", resourceCulture);
            }
        }

        public static string MEDIOSPAGO_YaExisteOtroMedio {
            get {
                return ResourceManager.GetString("MEDIOSPAGO_YaExisteOtroMedio", resourceCulture);
            }
        }

        public static string MEDIOSPAGO_YaHayOtroMedioPredeterminado {
            get {
                return ResourceManager.GetString("MEDIOSPAGO_YaHayOtroMedioPredeterminado", resourceCulture);
            }
        }

        public static string MerlinTasksError {
            get {
                return ResourceManager.GetString("MerlinTasksError", resourceCulture);
            }
        }

        public static string MODULOS_SinPermisoConfigEmpresaModulo {
            get {
                return ResourceManager.GetString("MODULOS_SinPermisoConfigEmpresaModulo", resourceCulture);
            }
        }

        public static string MODULOS_SinPermisoConfigModulo {
            get {
                return ResourceManager.GetString("MODULOS_SinPermisoConfigModulo", resourceCulture);
            }
        }

        public static string MODULOS_SinPermisoGrupoSeguridad {
            get {
                return ResourceManager.GetString("MODULOS_SinPermisoGrupoSeguridad", resourceCulture);
            }
        }

        public static string MODULOS_SinPermisoSeguridad {
            get {
                return ResourceManager.GetString("MODULOS_SinPermisoSeguridad", resourceCulture);
            }
        }

        public static string NOMINA_ {
            get {
                return ResourceManager.GetString("NOMINA_", resourceCulture);
            }
        }

        public static string NOMINA_CargoSindescripcion {
            get {
                return ResourceManager.GetString("NOMINA_CargoSindescripcion", resourceCulture);
            }
        }

        public static string NOMINA_CargoSinSalario {
            get {
                return ResourceManager.GetString("NOMINA_CargoSinSalario", resourceCulture);
            }
        }

        public static string NOMINA_CargoSinUnidadDeMedidaSalario {
            get {
                return ResourceManager.GetString("NOMINA_CargoSinUnidadDeMedidaSalario", resourceCulture);
            }
        }

        public static string NOMINA_CicloAcumulado {
            get {
                return ResourceManager.GetString("NOMINA_CicloAcumulado", resourceCulture);
            }
        }

        public static string NOMINA_CicloCerrado {
            get {
                return ResourceManager.GetString("NOMINA_CicloCerrado", resourceCulture);
            }
        }

        public static string NOMINA_CicloYaExisteSeActualizo {
            get {
                return ResourceManager.GetString("NOMINA_CicloYaExisteSeActualizo", resourceCulture);
            }
        }

        public static string NOMINA_ConceptoDeHorasExtrasORecargoRequiereDentroFueraTurno {
            get {
                return ResourceManager.GetString("NOMINA_ConceptoDeHorasExtrasORecargoRequiereDentroFueraTurno", resourceCulture);
            }
        }

        public static string NOMINA_ConceptoDeHorasExtrasORecargoRequiereUsoHorario {
            get {
                return ResourceManager.GetString("NOMINA_ConceptoDeHorasExtrasORecargoRequiereUsoHorario", resourceCulture);
            }
        }

        public static string NOMINA_ConceptoDeHorasExtrasORecargoUnSoloUsoHorario {
            get {
                return ResourceManager.GetString("NOMINA_ConceptoDeHorasExtrasORecargoUnSoloUsoHorario", resourceCulture);
            }
        }

        public static string NOMINA_ConceptoDescripcionSugerida {
            get {
                return ResourceManager.GetString("NOMINA_ConceptoDescripcionSugerida", resourceCulture);
            }
        }

        public static string NOMINA_ConceptoSinNombre {
            get {
                return ResourceManager.GetString("NOMINA_ConceptoSinNombre", resourceCulture);
            }
        }

        public static string NOMINA_ContratoActivoSinDetalleNomina {
            get {
                return ResourceManager.GetString("NOMINA_ContratoActivoSinDetalleNomina", resourceCulture);
            }
        }

        public static string NOMINA_ControlDeAccesoHoraSalidaDebeSerMayorQueEntrada {
            get {
                return ResourceManager.GetString("NOMINA_ControlDeAccesoHoraSalidaDebeSerMayorQueEntrada", resourceCulture);
            }
        }

        public static string NOMINA_ControlDeAccesoImportarDuplicado {
            get {
                return ResourceManager.GetString("NOMINA_ControlDeAccesoImportarDuplicado", resourceCulture);
            }
        }

        public static string NOMINA_ControlDeAccesoTipoArchivoNoValido {
            get {
                return ResourceManager.GetString("NOMINA_ControlDeAccesoTipoArchivoNoValido", resourceCulture);
            }
        }

        public static string NOMINA_DiasCicloNoValido {
            get {
                return ResourceManager.GetString("NOMINA_DiasCicloNoValido", resourceCulture);
            }
        }

        public static string NOMINA_DocumentoNoAplicaNotaAjuste {
            get {
                return ResourceManager.GetString("NOMINA_DocumentoNoAplicaNotaAjuste", resourceCulture);
            }
        }

        public static string NOMINA_DocumentoYaTieneNotaAjuste {
            get {
                return ResourceManager.GetString("NOMINA_DocumentoYaTieneNotaAjuste", resourceCulture);
            }
        }

        public static string NOMINA_ErrorEnviandoNomina {
            get {
                return ResourceManager.GetString("NOMINA_ErrorEnviandoNomina", resourceCulture);
            }
        }

        public static string NOMINA_FaltaCargoParaProcesarSalario {
            get {
                return ResourceManager.GetString("NOMINA_FaltaCargoParaProcesarSalario", resourceCulture);
            }
        }

        public static string NOMINA_FechaDePagoRequeridaParaCierreDeCiclo {
            get {
                return ResourceManager.GetString("NOMINA_FechaDePagoRequeridaParaCierreDeCiclo", resourceCulture);
            }
        }

        public static string NOMINA_FechaIngresoNoEsValida {
            get {
                return ResourceManager.GetString("NOMINA_FechaIngresoNoEsValida", resourceCulture);
            }
        }

        public static string NOMINA_FechaInicialNovedadNoEsVálida {
            get {
                return ResourceManager.GetString("NOMINA_FechaInicialNovedadNoEsVálida", resourceCulture);
            }
        }

        public static string NOMINA_FechaNoInlcuidaEnUnCiclo {
            get {
                return ResourceManager.GetString("NOMINA_FechaNoInlcuidaEnUnCiclo", resourceCulture);
            }
        }

        public static string NOMINA_FechaNovedadAnteriorAIngreso {
            get {
                return ResourceManager.GetString("NOMINA_FechaNovedadAnteriorAIngreso", resourceCulture);
            }
        }

        public static string NOMINA_FechaVencimientoContratoRequeridaTerminoFijo {
            get {
                return ResourceManager.GetString("NOMINA_FechaVencimientoContratoRequeridaTerminoFijo", resourceCulture);
            }
        }

        public static string NOMINA_HorasMesContratoNecesarias {
            get {
                return ResourceManager.GetString("NOMINA_HorasMesContratoNecesarias", resourceCulture);
            }
        }

        public static string NOMINA_LiteFaltaValorPrima {
            get {
                return ResourceManager.GetString("NOMINA_LiteFaltaValorPrima", resourceCulture);
            }
        }

        public static string NOMINA_LiteFaltaValorVacacionesCompensadas {
            get {
                return ResourceManager.GetString("NOMINA_LiteFaltaValorVacacionesCompensadas", resourceCulture);
            }
        }

        public static string NOMINA_LiteFaltaValorVacacionesComunes {
            get {
                return ResourceManager.GetString("NOMINA_LiteFaltaValorVacacionesComunes", resourceCulture);
            }
        }

        public static string Nomina_NoExisteArchivoDeExcelParaHabilitacion {
            get {
                return ResourceManager.GetString("Nomina_NoExisteArchivoDeExcelParaHabilitacion", resourceCulture);
            }
        }

        public static string NOMINA_NominaElectronicaSinHabilitar {
            get {
                return ResourceManager.GetString("NOMINA_NominaElectronicaSinHabilitar", resourceCulture);
            }
        }

        public static string NOMINA_NoPuedesEliminarLosConceptosDelSistema {
            get {
                return ResourceManager.GetString("NOMINA_NoPuedesEliminarLosConceptosDelSistema", resourceCulture);
            }
        }

        public static string NOMINA_NoPuedesRegistrarMaxRegistrosDia {
            get {
                return ResourceManager.GetString("NOMINA_NoPuedesRegistrarMaxRegistrosDia", resourceCulture);
            }
        }

        public static string NOMINA_NoPuedesRegistrarPocoTiempoEntreRegistros {
            get {
                return ResourceManager.GetString("NOMINA_NoPuedesRegistrarPocoTiempoEntreRegistros", resourceCulture);
            }
        }

        public static string NOMINA_NoSeEncontroElTurnoParaElTerceroFecha {
            get {
                return ResourceManager.GetString("NOMINA_NoSeEncontroElTurnoParaElTerceroFecha", resourceCulture);
            }
        }

        public static string NOMINA_NoSePudoGuardarRegistroDeControlDeAcceso {
            get {
                return ResourceManager.GetString("NOMINA_NoSePudoGuardarRegistroDeControlDeAcceso", resourceCulture);
            }
        }

        public static string NOMINA_NoSePuedeProcesarControlAccesoDuplicado {
            get {
                return ResourceManager.GetString("NOMINA_NoSePuedeProcesarControlAccesoDuplicado", resourceCulture);
            }
        }

        public static string NOMINA_NovedadRequiereCantidad {
            get {
                return ResourceManager.GetString("NOMINA_NovedadRequiereCantidad", resourceCulture);
            }
        }

        public static string NOMINA_NovedadRequiereCiclo {
            get {
                return ResourceManager.GetString("NOMINA_NovedadRequiereCiclo", resourceCulture);
            }
        }

        public static string NOMINA_NovedadRequiereTercero {
            get {
                return ResourceManager.GetString("NOMINA_NovedadRequiereTercero", resourceCulture);
            }
        }

        public static string NOMINA_NovedadRequiereUnConcepto {
            get {
                return ResourceManager.GetString("NOMINA_NovedadRequiereUnConcepto", resourceCulture);
            }
        }

        public static string NOMINA_NovedadRequiereUnContrato {
            get {
                return ResourceManager.GetString("NOMINA_NovedadRequiereUnContrato", resourceCulture);
            }
        }

        public static string NOMINA_NovedadRequiereUnidadDeMedidaParaCantidad {
            get {
                return ResourceManager.GetString("NOMINA_NovedadRequiereUnidadDeMedidaParaCantidad", resourceCulture);
            }
        }

        public static string NOMINA_NovedadSinContrato {
            get {
                return ResourceManager.GetString("NOMINA_NovedadSinContrato", resourceCulture);
            }
        }

        public static string NOMINA_OtroRegistroControlAccesoPresentaErrores {
            get {
                return ResourceManager.GetString("NOMINA_OtroRegistroControlAccesoPresentaErrores", resourceCulture);
            }
        }

        public static string NOMINA_ReenvioRequiereDocumentoBaseEliminado {
            get {
                return ResourceManager.GetString("NOMINA_ReenvioRequiereDocumentoBaseEliminado", resourceCulture);
            }
        }

        public static string NOMINA_RegistroControlAccesoConInconsistencias {
            get {
                return ResourceManager.GetString("NOMINA_RegistroControlAccesoConInconsistencias", resourceCulture);
            }
        }

        public static string NOMINA_RegistroControlDeAccesoIncompleto {
            get {
                return ResourceManager.GetString("NOMINA_RegistroControlDeAccesoIncompleto", resourceCulture);
            }
        }

        public static string NOMINA_RegistroControlDeAccesoSinFecha {
            get {
                return ResourceManager.GetString("NOMINA_RegistroControlDeAccesoSinFecha", resourceCulture);
            }
        }

        public static string NOMINA_SeEsperabaRolEspecifico {
            get {
                return ResourceManager.GetString("NOMINA_SeEsperabaRolEspecifico", resourceCulture);
            }
        }

        public static string NOMINA_SeSugiereNoModificarConceptosDelSistema {
            get {
                return ResourceManager.GetString("NOMINA_SeSugiereNoModificarConceptosDelSistema", resourceCulture);
            }
        }

        public static string NOMINA_SeSugiereSeleccionarUnCiclo {
            get {
                return ResourceManager.GetString("NOMINA_SeSugiereSeleccionarUnCiclo", resourceCulture);
            }
        }

        public static string NOMINA_SinAfpCesantias {
            get {
                return ResourceManager.GetString("NOMINA_SinAfpCesantias", resourceCulture);
            }
        }

        public static string NOMINA_SinAfpPension {
            get {
                return ResourceManager.GetString("NOMINA_SinAfpPension", resourceCulture);
            }
        }

        public static string NOMINA_SubTipoTrabajadorRequerido {
            get {
                return ResourceManager.GetString("NOMINA_SubTipoTrabajadorRequerido", resourceCulture);
            }
        }

        public static string NOMINA_SucursalSinUbicacionGeografica {
            get {
                return ResourceManager.GetString("NOMINA_SucursalSinUbicacionGeografica", resourceCulture);
            }
        }

        public static string NOMINA_TerceroConIncapacidadesPeroSinDetalle {
            get {
                return ResourceManager.GetString("NOMINA_TerceroConIncapacidadesPeroSinDetalle", resourceCulture);
            }
        }

        public static string NOMINA_TerceroSinContratoActivo {
            get {
                return ResourceManager.GetString("NOMINA_TerceroSinContratoActivo", resourceCulture);
            }
        }

        public static string NOMINA_TerceroSinPlantillaDeTurnos {
            get {
                return ResourceManager.GetString("NOMINA_TerceroSinPlantillaDeTurnos", resourceCulture);
            }
        }

        public static string NOMINA_TerceroYaTieneUnContratoActivo {
            get {
                return ResourceManager.GetString("NOMINA_TerceroYaTieneUnContratoActivo", resourceCulture);
            }
        }

        public static string NOMINA_TipoTrabajadorRequerido {
            get {
                return ResourceManager.GetString("NOMINA_TipoTrabajadorRequerido", resourceCulture);
            }
        }

        public static string NOMINA_YaSeRegistroEntrada {
            get {
                return ResourceManager.GetString("NOMINA_YaSeRegistroEntrada", resourceCulture);
            }
        }

        public static string NOTIFICACIONES_EmailConfiguracionPendiente {
            get {
                return ResourceManager.GetString("NOTIFICACIONES_EmailConfiguracionPendiente", resourceCulture);
            }
        }

        public static string NOTIFICACIONES_EnvioCancelado {
            get {
                return ResourceManager.GetString("NOTIFICACIONES_EnvioCancelado", resourceCulture);
            }
        }

        public static string NOTIFICACIONES_ErrorEnviandoMail {
            get {
                return ResourceManager.GetString("NOTIFICACIONES_ErrorEnviandoMail", resourceCulture);
            }
        }

        public static string NOTIFICACIONES_ErrorEnviandoSMS {
            get {
                return ResourceManager.GetString("NOTIFICACIONES_ErrorEnviandoSMS", resourceCulture);
            }
        }

        public static string NOTIFICACIONES_FaltaBody {
            get {
                return ResourceManager.GetString("NOTIFICACIONES_FaltaBody", resourceCulture);
            }
        }

        public static string NOTIFICACIONES_FaltanDestinatarios {
            get {
                return ResourceManager.GetString("NOTIFICACIONES_FaltanDestinatarios", resourceCulture);
            }
        }

        public static string NOTIFICACIONES_FaltaSubject {
            get {
                return ResourceManager.GetString("NOTIFICACIONES_FaltaSubject", resourceCulture);
            }
        }

        public static string NOTIFICACIONES_GmailRequiereSSLEnabled {
            get {
                return ResourceManager.GetString("NOTIFICACIONES_GmailRequiereSSLEnabled", resourceCulture);
            }
        }

        public static string NOTIFICACIONES_LoSientoMucho {
            get {
                return ResourceManager.GetString("NOTIFICACIONES_LoSientoMucho", resourceCulture);
            }
        }

        public static string NOTIFICACIONES_NoSeEncontroElAdjunto {
            get {
                return ResourceManager.GetString("NOTIFICACIONES_NoSeEncontroElAdjunto", resourceCulture);
            }
        }

        public static string NOTIFICACIONES_NoSePudoProcesarLaNotificacion {
            get {
                return ResourceManager.GetString("NOTIFICACIONES_NoSePudoProcesarLaNotificacion", resourceCulture);
            }
        }

        public static string NOTIFICACIONES_PerfilRequerido {
            get {
                return ResourceManager.GetString("NOTIFICACIONES_PerfilRequerido", resourceCulture);
            }
        }

        public static string NOTIFICACIONES_SinConfiguracionLocal {
            get {
                return ResourceManager.GetString("NOTIFICACIONES_SinConfiguracionLocal", resourceCulture);
            }
        }

        public static string PARQUEADERO_CargoPendienteRequiereFactura {
            get {
                return ResourceManager.GetString("PARQUEADERO_CargoPendienteRequiereFactura", resourceCulture);
            }
        }

        public static string PARQUEADERO_CodigoBarrasNoImpreso {
            get {
                return ResourceManager.GetString("PARQUEADERO_CodigoBarrasNoImpreso", resourceCulture);
            }
        }

        public static string PARQUEADERO_DocumentoNoVinculadoASesion {
            get {
                return ResourceManager.GetString("PARQUEADERO_DocumentoNoVinculadoASesion", resourceCulture);
            }
        }

        public static string PARQUEADERO_FacturaPosNoEncontrada {
            get {
                return ResourceManager.GetString("PARQUEADERO_FacturaPosNoEncontrada", resourceCulture);
            }
        }

        public static string PARQUEADERO_FacturaPosVinculadaOtraSesion {
            get {
                return ResourceManager.GetString("PARQUEADERO_FacturaPosVinculadaOtraSesion", resourceCulture);
            }
        }

        public static string PARQUEADERO_GraciaExpiradaRequiereNuevaFactura {
            get {
                return ResourceManager.GetString("PARQUEADERO_GraciaExpiradaRequiereNuevaFactura", resourceCulture);
            }
        }

        public static string PARQUEADERO_ImpresionFallida {
            get {
                return ResourceManager.GetString("PARQUEADERO_ImpresionFallida", resourceCulture);
            }
        }

        public static string PARQUEADERO_PedidoAbiertoNoEncontrado {
            get {
                return ResourceManager.GetString("PARQUEADERO_PedidoAbiertoNoEncontrado", resourceCulture);
            }
        }

        public static string PARQUEADERO_PlacaConTicketAbierto {
            get {
                return ResourceManager.GetString("PARQUEADERO_PlacaConTicketAbierto", resourceCulture);
            }
        }

        public static string PARQUEADERO_PlacaRequerida {
            get {
                return ResourceManager.GetString("PARQUEADERO_PlacaRequerida", resourceCulture);
            }
        }

        public static string PARQUEADERO_ServidorNoDisponible {
            get {
                return ResourceManager.GetString("PARQUEADERO_ServidorNoDisponible", resourceCulture);
            }
        }

        public static string PEDIDO_NoSePudoClonarEmpaqueErrorBase {
            get {
                return ResourceManager.GetString("PEDIDO_NoSePudoClonarEmpaqueErrorBase", resourceCulture);
            }
        }

        public static string PEDIDOS_AgruparEmpaqueVariosTiposEmpaque {
            get {
                return ResourceManager.GetString("PEDIDOS_AgruparEmpaqueVariosTiposEmpaque", resourceCulture);
            }
        }

        public static string PEDIDOS_CambioDeEstadoNoPermitidoFlujo {
            get {
                return ResourceManager.GetString("PEDIDOS_CambioDeEstadoNoPermitidoFlujo", resourceCulture);
            }
        }

        public static string PEDIDOS_ConsultarRequiereSeleccionarEstado {
            get {
                return ResourceManager.GetString("PEDIDOS_ConsultarRequiereSeleccionarEstado", resourceCulture);
            }
        }

        public static string PEDIDOS_DocumentoDespachoNoEncontrado {
            get {
                return ResourceManager.GetString("PEDIDOS_DocumentoDespachoNoEncontrado", resourceCulture);
            }
        }

        public static string PEDIDOS_ElPedidoYaFueIncluidoEnOtroDocumento {
            get {
                return ResourceManager.GetString("PEDIDOS_ElPedidoYaFueIncluidoEnOtroDocumento", resourceCulture);
            }
        }

        public static string PEDIDOS_EstadoActualNoPermiteInteractivoAdelante {
            get {
                return ResourceManager.GetString("PEDIDOS_EstadoActualNoPermiteInteractivoAdelante", resourceCulture);
            }
        }

        public static string PEDIDOS_EstadoActualNoPermiteInteractivoAtras {
            get {
                return ResourceManager.GetString("PEDIDOS_EstadoActualNoPermiteInteractivoAtras", resourceCulture);
            }
        }

        public static string PEDIDOS_EstadoCerradoSinDefinir {
            get {
                return ResourceManager.GetString("PEDIDOS_EstadoCerradoSinDefinir", resourceCulture);
            }
        }

        public static string PEDIDOS_EstadoInicialNoDefinido {
            get {
                return ResourceManager.GetString("PEDIDOS_EstadoInicialNoDefinido", resourceCulture);
            }
        }

        public static string PEDIDOS_FechaDelPedidoMayorQueEntrega {
            get {
                return ResourceManager.GetString("PEDIDOS_FechaDelPedidoMayorQueEntrega", resourceCulture);
            }
        }

        public static string PEDIDOS_ItemEmpaqueEstandarNoCreadoONoExiste {
            get {
                return ResourceManager.GetString("PEDIDOS_ItemEmpaqueEstandarNoCreadoONoExiste", resourceCulture);
            }
        }

        public static string PEDIDOS_LaFechaDeEntregaEsNecesaria {
            get {
                return ResourceManager.GetString("PEDIDOS_LaFechaDeEntregaEsNecesaria", resourceCulture);
            }
        }

        public static string PEDIDOS_LaFechaDePedidoEsNecesaria {
            get {
                return ResourceManager.GetString("PEDIDOS_LaFechaDePedidoEsNecesaria", resourceCulture);
            }
        }

        public static string PEDIDOS_NoEsPosibleCambiarEstadoPedidoNoEspecificado {
            get {
                return ResourceManager.GetString("PEDIDOS_NoEsPosibleCambiarEstadoPedidoNoEspecificado", resourceCulture);
            }
        }

        public static string PEDIDOS_NoSePudoAsignarEstado {
            get {
                return ResourceManager.GetString("PEDIDOS_NoSePudoAsignarEstado", resourceCulture);
            }
        }

        public static string PEDIDOS_SinPermiso {
            get {
                return ResourceManager.GetString("PEDIDOS_SinPermiso", resourceCulture);
            }
        }

        public static string POS_DocumentoFacturaPosSinAsignar {
            get {
                return ResourceManager.GetString("POS_DocumentoFacturaPosSinAsignar", resourceCulture);
            }
        }

        public static string POS_DocumentoNuevo {
            get {
                return ResourceManager.GetString("POS_DocumentoNuevo", resourceCulture);
            }
        }

        public static string POS_NoSePuedeCrearDocumentoEnProceso {
            get {
                return ResourceManager.GetString("POS_NoSePuedeCrearDocumentoEnProceso", resourceCulture);
            }
        }

        public static string POS_OperacionNoValidaParaElPos {
            get {
                return ResourceManager.GetString("POS_OperacionNoValidaParaElPos", resourceCulture);
            }
        }

        public static string POS_SinDatafono {
            get {
                return ResourceManager.GetString("POS_SinDatafono", resourceCulture);
            }
        }

        public static string POS_SoloValidoEnPosProfesional {
            get {
                return ResourceManager.GetString("POS_SoloValidoEnPosProfesional", resourceCulture);
            }
        }

        public static string POS_TerceroPOSPorDefectoNoSeHaConfigurado {
            get {
                return ResourceManager.GetString("POS_TerceroPOSPorDefectoNoSeHaConfigurado", resourceCulture);
            }
        }

        public static string PRECIOS_CostoMayorQue99 {
            get {
                return ResourceManager.GetString("PRECIOS_CostoMayorQue99", resourceCulture);
            }
        }

        public static string PRECIOS_ItemSinPrecio {
            get {
                return ResourceManager.GetString("PRECIOS_ItemSinPrecio", resourceCulture);
            }
        }

        public static string PRECIOS_ItemSinPrecioEnLista {
            get {
                return ResourceManager.GetString("PRECIOS_ItemSinPrecioEnLista", resourceCulture);
            }
        }

        public static string PRECIOS_NoHayPreciosNuevos {
            get {
                return ResourceManager.GetString("PRECIOS_NoHayPreciosNuevos", resourceCulture);
            }
        }

        public static string PRECIOS_NoSePudoAplicarLaTasaDigitada {
            get {
                return ResourceManager.GetString("PRECIOS_NoSePudoAplicarLaTasaDigitada", resourceCulture);
            }
        }

        public static string PRECIOS_OtrasExcepciones {
            get {
                return ResourceManager.GetString("PRECIOS_OtrasExcepciones", resourceCulture);
            }
        }

        public static string PRECIOS_ParametrosNecesariosInsuficientes {
            get {
                return ResourceManager.GetString("PRECIOS_ParametrosNecesariosInsuficientes", resourceCulture);
            }
        }

        public static string PRECIOS_PrecioDeVentaMenorQueCosto {
            get {
                return ResourceManager.GetString("PRECIOS_PrecioDeVentaMenorQueCosto", resourceCulture);
            }
        }

        public static string PRECIOS_SinCambios {
            get {
                return ResourceManager.GetString("PRECIOS_SinCambios", resourceCulture);
            }
        }

        public static string PRECIOS_SinPermisoParaModificarCrear {
            get {
                return ResourceManager.GetString("PRECIOS_SinPermisoParaModificarCrear", resourceCulture);
            }
        }

        public static string PregunteASoporte {
            get {
                return ResourceManager.GetString("PregunteASoporte", resourceCulture);
            }
        }

        public static string PRESUPUESTOS_ModoNoValido {
            get {
                return ResourceManager.GetString("PRESUPUESTOS_ModoNoValido", resourceCulture);
            }
        }

        public static string PROCESOS_Aceptar {
            get {
                return ResourceManager.GetString("PROCESOS_Aceptar", resourceCulture);
            }
        }

        public static string PROCESOS_DocumentoRequerido {
            get {
                return ResourceManager.GetString("PROCESOS_DocumentoRequerido", resourceCulture);
            }
        }

        public static string PROCESOS_RevivirRequiereDocumentoAnulado {
            get {
                return ResourceManager.GetString("PROCESOS_RevivirRequiereDocumentoAnulado", resourceCulture);
            }
        }

        public static string PROCESOS_SinImprimir {
            get {
                return ResourceManager.GetString("PROCESOS_SinImprimir", resourceCulture);
            }
        }

        public static string PRODUCCION_CantidadMaterial {
            get {
                return ResourceManager.GetString("PRODUCCION_CantidadMaterial", resourceCulture);
            }
        }

        public static string PRODUCCION_CantidadSeleccionableDelComVbleRequerido {
            get {
                return ResourceManager.GetString("PRODUCCION_CantidadSeleccionableDelComVbleRequerido", resourceCulture);
            }
        }
    }
}
