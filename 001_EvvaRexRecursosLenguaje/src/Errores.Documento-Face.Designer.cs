namespace EvvaRex.Recursos.Lenguaje {
    public partial class Errores {

        public static string DOCUMENTO_MovimientoRelacionado {
            get {
                return ResourceManager.GetString("DOCUMENTO_MovimientoRelacionado", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NaturalezaCrDb {
            get {
                return ResourceManager.GetString("DOCUMENTO_NaturalezaCrDb", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoDeberiaAnularCorteXSinCerrar {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoDeberiaAnularCorteXSinCerrar", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoExiste {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoExiste", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoHasSuministradoIdDocumento {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoHasSuministradoIdDocumento", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoHayResolucionFacturacionDisponible {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoHayResolucionFacturacionDisponible", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoIndicasteElDocumentoAnular {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoIndicasteElDocumentoAnular", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NombreDocumentoMuyLargo {
            get {
                return ResourceManager.GetString("DOCUMENTO_NombreDocumentoMuyLargo", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoPermiteDeduccionesDebidoACompatibilidadCartera {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoPermiteDeduccionesDebidoACompatibilidadCartera", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoPuedesDevolverMasDeLoQueComprasteVendiste {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoPuedesDevolverMasDeLoQueComprasteVendiste", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoPuedesDevolverMasDeLoRetenido {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoPuedesDevolverMasDeLoRetenido", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoSeHaCreado {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoSeHaCreado", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoSePudoAgregarDatosDePedido {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoSePudoAgregarDatosDePedido", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoSePudoAgregarElDetalle {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoSePudoAgregarElDetalle", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoSePudoAgregarItem {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoSePudoAgregarItem", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoSePudoAgregarRemision {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoSePudoAgregarRemision", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NosePudoAplicarModuloBaseNoPermitido {
            get {
                return ResourceManager.GetString("DOCUMENTO_NosePudoAplicarModuloBaseNoPermitido", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoSePudoConfirmar {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoSePudoConfirmar", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoSepudoConfirmarErroresSinResolver {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoSepudoConfirmarErroresSinResolver", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoSePudoConfirmarNoExiste {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoSePudoConfirmarNoExiste", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoSePudoCrear {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoSePudoCrear", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoSePudoCrearDenyNewDocument {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoSePudoCrearDenyNewDocument", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoSePudoTotalizarRegistro {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoSePudoTotalizarRegistro", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoSePuedeConfirmarRegistrosNoConfirmados {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoSePuedeConfirmarRegistrosNoConfirmados", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoSePuedeEliminar {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoSePuedeEliminar", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoSePuedeGuardarDetalleInconsistenciasEnc {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoSePuedeGuardarDetalleInconsistenciasEnc", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NotaCreditoNoAdmiteDocumentosContado {
            get {
                return ResourceManager.GetString("DOCUMENTO_NotaCreditoNoAdmiteDocumentosContado", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NotaPorAplicarSinConfigurar {
            get {
                return ResourceManager.GetString("DOCUMENTO_NotaPorAplicarSinConfigurar", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NotasDevolucionesYaConfirmadas {
            get {
                return ResourceManager.GetString("DOCUMENTO_NotasDevolucionesYaConfirmadas", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ObservacionesMuyLargas {
            get {
                return ResourceManager.GetString("DOCUMENTO_ObservacionesMuyLargas", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_OperacionImpuestos {
            get {
                return ResourceManager.GetString("DOCUMENTO_OperacionImpuestos", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_OrigenMovimientoSinEspecificar {
            get {
                return ResourceManager.GetString("DOCUMENTO_OrigenMovimientoSinEspecificar", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_OtrosCargosAceptaFletes {
            get {
                return ResourceManager.GetString("DOCUMENTO_OtrosCargosAceptaFletes", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_PedidoAdicion_CantidadPrincipalDebeSerUnoConAdiciones {
            get {
                return ResourceManager.GetString("DOCUMENTO_PedidoAdicion_CantidadPrincipalDebeSerUnoConAdiciones", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_PedidoAdicion_ItemNoPermitidoComoAdicion {
            get {
                return ResourceManager.GetString("DOCUMENTO_PedidoAdicion_ItemNoPermitidoComoAdicion", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_PedidoAdicion_NoAdicionesAnidadas {
            get {
                return ResourceManager.GetString("DOCUMENTO_PedidoAdicion_NoAdicionesAnidadas", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_PedidoAdicion_PrincipalSinAdicionesConfiguradas {
            get {
                return ResourceManager.GetString("DOCUMENTO_PedidoAdicion_PrincipalSinAdicionesConfiguradas", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_PrefijoNoCumple {
            get {
                return ResourceManager.GetString("DOCUMENTO_PrefijoNoCumple", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_PrefijoYaExiste {
            get {
                return ResourceManager.GetString("DOCUMENTO_PrefijoYaExiste", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ProblemasConfiguracion {
            get {
                return ResourceManager.GetString("DOCUMENTO_ProblemasConfiguracion", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ProyeccionFinancieraConCausaciones {
            get {
                return ResourceManager.GetString("DOCUMENTO_ProyeccionFinancieraConCausaciones", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_RequiereVendedor {
            get {
                return ResourceManager.GetString("DOCUMENTO_RequiereVendedor", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ResolucionObsoletaPorConsecutico {
            get {
                return ResourceManager.GetString("DOCUMENTO_ResolucionObsoletaPorConsecutico", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ResolucionObsoletaPorFecha {
            get {
                return ResourceManager.GetString("DOCUMENTO_ResolucionObsoletaPorFecha", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ResolucionRequerida {
            get {
                return ResourceManager.GetString("DOCUMENTO_ResolucionRequerida", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_SeRequiereDocumentoCruceOriginal {
            get {
                return ResourceManager.GetString("DOCUMENTO_SeRequiereDocumentoCruceOriginal", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_SerialesRelacionadosConSalidas {
            get {
                return ResourceManager.GetString("DOCUMENTO_SerialesRelacionadosConSalidas", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_SinConceptoTransaccional {
            get {
                return ResourceManager.GetString("DOCUMENTO_SinConceptoTransaccional", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_SinDetalle {
            get {
                return ResourceManager.GetString("DOCUMENTO_SinDetalle", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_SinNombre {
            get {
                return ResourceManager.GetString("DOCUMENTO_SinNombre", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_SinObservaciones {
            get {
                return ResourceManager.GetString("DOCUMENTO_SinObservaciones", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_SinPermisoParaAnular {
            get {
                return ResourceManager.GetString("DOCUMENTO_SinPermisoParaAnular", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_SintTipoDocParaConfirmar {
            get {
                return ResourceManager.GetString("DOCUMENTO_SintTipoDocParaConfirmar", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_TamPrefijo {
            get {
                return ResourceManager.GetString("DOCUMENTO_TamPrefijo", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_TerceroRequerido {
            get {
                return ResourceManager.GetString("DOCUMENTO_TerceroRequerido", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_TerceroRequeridoEnDetalle {
            get {
                return ResourceManager.GetString("DOCUMENTO_TerceroRequeridoEnDetalle", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_TipoDeResolucionRequerido {
            get {
                return ResourceManager.GetString("DOCUMENTO_TipoDeResolucionRequerido", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_TipoDocConfirmarNoExiste {
            get {
                return ResourceManager.GetString("DOCUMENTO_TipoDocConfirmarNoExiste", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_TipoDocumentoLocalNoImplementado {
            get {
                return ResourceManager.GetString("DOCUMENTO_TipoDocumentoLocalNoImplementado", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_TipoDocumentoNoValidoDevoluciones {
            get {
                return ResourceManager.GetString("DOCUMENTO_TipoDocumentoNoValidoDevoluciones", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_TipoOperacion {
            get {
                return ResourceManager.GetString("DOCUMENTO_TipoOperacion", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_TipoOperacionRequerido {
            get {
                return ResourceManager.GetString("DOCUMENTO_TipoOperacionRequerido", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_TransaccionNoExiste {
            get {
                return ResourceManager.GetString("DOCUMENTO_TransaccionNoExiste", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ValorDeLaNotaIgualCero {
            get {
                return ResourceManager.GetString("DOCUMENTO_ValorDeLaNotaIgualCero", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ValorItemNoDeberiaSerCero {
            get {
                return ResourceManager.GetString("DOCUMENTO_ValorItemNoDeberiaSerCero", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ValorItemNoEspecificado {
            get {
                return ResourceManager.GetString("DOCUMENTO_ValorItemNoEspecificado", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ValorNotaCrNoPuedeSobrepasarSaldo {
            get {
                return ResourceManager.GetString("DOCUMENTO_ValorNotaCrNoPuedeSobrepasarSaldo", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ValorTotalNoEspecificado {
            get {
                return ResourceManager.GetString("DOCUMENTO_ValorTotalNoEspecificado", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_YaConfirmado {
            get {
                return ResourceManager.GetString("DOCUMENTO_YaConfirmado", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_YaFueImpreso {
            get {
                return ResourceManager.GetString("DOCUMENTO_YaFueImpreso", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_YaSeAsignoCertificadoDeEseTipo {
            get {
                return ResourceManager.GetString("DOCUMENTO_YaSeAsignoCertificadoDeEseTipo", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_YaSeContabilizo {
            get {
                return ResourceManager.GetString("DOCUMENTO_YaSeContabilizo", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_CodigoDeresolucionNecesario {
            get {
                return ResourceManager.GetString("DOCUMENTOS_CodigoDeresolucionNecesario", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_CodigoDeresolucionNoEsValido {
            get {
                return ResourceManager.GetString("DOCUMENTOS_CodigoDeresolucionNoEsValido", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_ConceptoTransDevolucionesNotas {
            get {
                return ResourceManager.GetString("DOCUMENTOS_ConceptoTransDevolucionesNotas", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_ConceptoTransDevolucionesNotasCompras {
            get {
                return ResourceManager.GetString("DOCUMENTOS_ConceptoTransDevolucionesNotasCompras", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_ConscutivoActualCambia {
            get {
                return ResourceManager.GetString("DOCUMENTOS_ConscutivoActualCambia", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_ConsecutivoFinalResolucionDebeSerMayor {
            get {
                return ResourceManager.GetString("DOCUMENTOS_ConsecutivoFinalResolucionDebeSerMayor", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_DocumentoProtegidoNoSePuedeModificar {
            get {
                return ResourceManager.GetString("DOCUMENTOS_DocumentoProtegidoNoSePuedeModificar", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_DocumentoSinConfirmar {
            get {
                return ResourceManager.GetString("DOCUMENTOS_DocumentoSinConfirmar", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_FechaVenceResolucionDebeSerMayor {
            get {
                return ResourceManager.GetString("DOCUMENTOS_FechaVenceResolucionDebeSerMayor", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_FechaVencimientoDebeSerMayorFecahDoc {
            get {
                return ResourceManager.GetString("DOCUMENTOS_FechaVencimientoDebeSerMayorFecahDoc", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_ItemInconsistenciasConSerialesIngresados {
            get {
                return ResourceManager.GetString("DOCUMENTOS_ItemInconsistenciasConSerialesIngresados", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_NoPudeImportarElDocumento {
            get {
                return ResourceManager.GetString("DOCUMENTOS_NoPudeImportarElDocumento", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_NoPudeImportarLaResolucion {
            get {
                return ResourceManager.GetString("DOCUMENTOS_NoPudeImportarLaResolucion", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_NoSeIndicoElModuloParaGenerarDoc {
            get {
                return ResourceManager.GetString("DOCUMENTOS_NoSeIndicoElModuloParaGenerarDoc", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_NoSePudoAgregarTodosLosDocumentosEsperados {
            get {
                return ResourceManager.GetString("DOCUMENTOS_NoSePudoAgregarTodosLosDocumentosEsperados", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_NoSePudoGenerar {
            get {
                return ResourceManager.GetString("DOCUMENTOS_NoSePudoGenerar", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_NoSePudoGenerarYaExiste {
            get {
                return ResourceManager.GetString("DOCUMENTOS_NoSePudoGenerarYaExiste", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_NoSePuedeGenearaIdProduccion {
            get {
                return ResourceManager.GetString("DOCUMENTOS_NoSePuedeGenearaIdProduccion", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_ResolucionConMovimiento {
            get {
                return ResourceManager.GetString("DOCUMENTOS_ResolucionConMovimiento", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_ResolucionEliminar {
            get {
                return ResourceManager.GetString("DOCUMENTOS_ResolucionEliminar", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_ResolucionincompletaFaltaCodigoAutorizacion {
            get {
                return ResourceManager.GetString("DOCUMENTOS_ResolucionincompletaFaltaCodigoAutorizacion", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_ResolucionObsoletaPorConsecutivo {
            get {
                return ResourceManager.GetString("DOCUMENTOS_ResolucionObsoletaPorConsecutivo", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_ResolucionObsoletaPorFecha {
            get {
                return ResourceManager.GetString("DOCUMENTOS_ResolucionObsoletaPorFecha", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_ResolucionYaExiste {
            get {
                return ResourceManager.GetString("DOCUMENTOS_ResolucionYaExiste", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_SinDocumentosParaFiltros {
            get {
                return ResourceManager.GetString("DOCUMENTOS_SinDocumentosParaFiltros", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_SinPermisoModificarConsecutivo {
            get {
                return ResourceManager.GetString("DOCUMENTOS_SinPermisoModificarConsecutivo", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_TipoDocNoSoportadoDocumentoGenerico {
            get {
                return ResourceManager.GetString("DOCUMENTOS_TipoDocNoSoportadoDocumentoGenerico", resourceCulture);
            }
        }
        
        public static string DYP_FechaFacturaDebeCoincidirFechaDiaSinIva {
            get {
                return ResourceManager.GetString("DYP_FechaFacturaDebeCoincidirFechaDiaSinIva", resourceCulture);
            }
        }
        
        public static string ECOMMERCE_ListaPreciosNoAsignada {
            get {
                return ResourceManager.GetString("ECOMMERCE_ListaPreciosNoAsignada", resourceCulture);
            }
        }
        
        public static string EMPRESA_ConceptoTransComprasDefault {
            get {
                return ResourceManager.GetString("EMPRESA_ConceptoTransComprasDefault", resourceCulture);
            }
        }
        
        public static string EMPRESA_ConceptoTransVentasDefault {
            get {
                return ResourceManager.GetString("EMPRESA_ConceptoTransVentasDefault", resourceCulture);
            }
        }
        
        public static string ETIQUETAS_CantidadEsperadaDeEtiquetasNoEsValida {
            get {
                return ResourceManager.GetString("ETIQUETAS_CantidadEsperadaDeEtiquetasNoEsValida", resourceCulture);
            }
        }
        
        public static string ETIQUETAS_DemasiadasEtiquetas {
            get {
                return ResourceManager.GetString("ETIQUETAS_DemasiadasEtiquetas", resourceCulture);
            }
        }
        
        public static string ETIQUETAS_FaltanEtiquetas {
            get {
                return ResourceManager.GetString("ETIQUETAS_FaltanEtiquetas", resourceCulture);
            }
        }
        
        public static string ETIQUETAS_ItemSinEtiquetaEnGrupo {
            get {
                return ResourceManager.GetString("ETIQUETAS_ItemSinEtiquetaEnGrupo", resourceCulture);
            }
        }
        
        public static string EXPORTACIONES_FaltaInformacionExportacionesItem {
            get {
                return ResourceManager.GetString("EXPORTACIONES_FaltaInformacionExportacionesItem", resourceCulture);
            }
        }
        
        public static string EXPORTACIONES_IncotermRequerido {
            get {
                return ResourceManager.GetString("EXPORTACIONES_IncotermRequerido", resourceCulture);
            }
        }
        
        public static string EXPORTACIONES_RemisionNoSeEncontroEnGuia {
            get {
                return ResourceManager.GetString("EXPORTACIONES_RemisionNoSeEncontroEnGuia", resourceCulture);
            }
        }
        
        public static string FACE_ArchivoXML_CodificacionDiferenteUTF8 {
            get {
                return ResourceManager.GetString("FACE_ArchivoXML_CodificacionDiferenteUTF8", resourceCulture);
            }
        }
        
        public static string FACE_AttachedDocumentSinAsignar {
            get {
                return ResourceManager.GetString("FACE_AttachedDocumentSinAsignar", resourceCulture);
            }
        }
        
        public static string FACE_BaseDescuentoNoCalculable {
            get {
                return ResourceManager.GetString("FACE_BaseDescuentoNoCalculable", resourceCulture);
            }
        }
        
        public static string FACE_CertificadoClaveNoConfigurada {
            get {
                return ResourceManager.GetString("FACE_CertificadoClaveNoConfigurada", resourceCulture);
            }
        }
        
        public static string FACE_CertificadoClaveNoEncontrada {
            get {
                return ResourceManager.GetString("FACE_CertificadoClaveNoEncontrada", resourceCulture);
            }
        }
        
        public static string FACE_CertificadoEmisorNoConfigurado {
            get {
                return ResourceManager.GetString("FACE_CertificadoEmisorNoConfigurado", resourceCulture);
            }
        }
        
        public static string FACE_CertificadoExpirado {
            get {
                return ResourceManager.GetString("FACE_CertificadoExpirado", resourceCulture);
            }
        }
        
        public static string FACE_CertificadoNoConfigurado {
            get {
                return ResourceManager.GetString("FACE_CertificadoNoConfigurado", resourceCulture);
            }
        }
        
        public static string FACE_CertificadoNoencontrado {
            get {
                return ResourceManager.GetString("FACE_CertificadoNoencontrado", resourceCulture);
            }
        }
        
        public static string FACE_CloudDriveNoConfigurado {
            get {
                return ResourceManager.GetString("FACE_CloudDriveNoConfigurado", resourceCulture);
            }
        }
        
        public static string FACE_CodigoMonedaNoEsValido {
            get {
                return ResourceManager.GetString("FACE_CodigoMonedaNoEsValido", resourceCulture);
            }
        }
        
        public static string FACE_CodigoPaisNoValido {
            get {
                return ResourceManager.GetString("FACE_CodigoPaisNoValido", resourceCulture);
            }
        }
        
        public static string FACE_DocumentoConEventosRes085 {
            get {
                return ResourceManager.GetString("FACE_DocumentoConEventosRes085", resourceCulture);
            }
        }
        
        public static string FACE_DocumentoEnviadoContingenciaDian {
            get {
                return ResourceManager.GetString("FACE_DocumentoEnviadoContingenciaDian", resourceCulture);
            }
        }
        
        public static string FACE_DocumentoEnviadoONoExiste {
            get {
                return ResourceManager.GetString("FACE_DocumentoEnviadoONoExiste", resourceCulture);
            }
        }
        
        public static string FACE_DocumentoFaceSinLicencia {
            get {
                return ResourceManager.GetString("FACE_DocumentoFaceSinLicencia", resourceCulture);
            }
        }
        
        public static string FACE_DocumentoNoAprobado {
            get {
                return ResourceManager.GetString("FACE_DocumentoNoAprobado", resourceCulture);
            }
        }
        
        public static string FACE_DocumentoNoCumpleEstandarEnvioDian {
            get {
                return ResourceManager.GetString("FACE_DocumentoNoCumpleEstandarEnvioDian", resourceCulture);
            }
        }
        
        public static string FACE_DocumentoNoTieneNodoInvoice {
            get {
                return ResourceManager.GetString("FACE_DocumentoNoTieneNodoInvoice", resourceCulture);
            }
        }
        
        public static string FACE_DocumentoPosABHNoAnulable {
            get {
                return ResourceManager.GetString("FACE_DocumentoPosABHNoAnulable", resourceCulture);
            }
        }
        
        public static string FACE_DocumentoSinEtiquetaTipoOperacion {
            get {
                return ResourceManager.GetString("FACE_DocumentoSinEtiquetaTipoOperacion", resourceCulture);
            }
        }
        
        public static string FACE_DocumentoYaCruzaConOtrosDocumentos {
            get {
                return ResourceManager.GetString("FACE_DocumentoYaCruzaConOtrosDocumentos", resourceCulture);
            }
        }
        
        public static string FACE_DocumentoYaEnviadoDian {
            get {
                return ResourceManager.GetString("FACE_DocumentoYaEnviadoDian", resourceCulture);
            }
        }
        
        public static string FACE_DocumentoZipNoEncontradoEnDisco {
            get {
                return ResourceManager.GetString("FACE_DocumentoZipNoEncontradoEnDisco", resourceCulture);
            }
        }
        
        public static string FACE_EmailAdquirienteRequerido {
            get {
                return ResourceManager.GetString("FACE_EmailAdquirienteRequerido", resourceCulture);
            }
        }
        
        public static string FACE_EntrandoEnContingenciaDian {
            get {
                return ResourceManager.GetString("FACE_EntrandoEnContingenciaDian", resourceCulture);
            }
        }
        
        public static string FACE_EnvioDocumentosContingencia {
            get {
                return ResourceManager.GetString("FACE_EnvioDocumentosContingencia", resourceCulture);
            }
        }
        
        public static string FACE_EnvioLoteNoEstaActivo {
            get {
                return ResourceManager.GetString("FACE_EnvioLoteNoEstaActivo", resourceCulture);
            }
        }
        
        public static string FACE_EnvioLoteSinImplementar {
            get {
                return ResourceManager.GetString("FACE_EnvioLoteSinImplementar", resourceCulture);
            }
        }
        
        public static string FACE_EnvioYaSeRealizo {
            get {
                return ResourceManager.GetString("FACE_EnvioYaSeRealizo", resourceCulture);
            }
        }
        
        public static string FACE_ErrorEnDocumentoElectronico {
            get {
                return ResourceManager.GetString("FACE_ErrorEnDocumentoElectronico", resourceCulture);
            }
        }
        
        public static string FACE_ErrorEnviandoSetDePruebas {
            get {
                return ResourceManager.GetString("FACE_ErrorEnviandoSetDePruebas", resourceCulture);
            }
        }
        
        public static string FACE_ErroresNoSePudoGenerarXML {
            get {
                return ResourceManager.GetString("FACE_ErroresNoSePudoGenerarXML", resourceCulture);
            }
        }
        
        public static string FACE_ErrorFirmandoEmpaquetando {
            get {
                return ResourceManager.GetString("FACE_ErrorFirmandoEmpaquetando", resourceCulture);
            }
        }
        
        public static string FACE_FaceNoActivado {
            get {
                return ResourceManager.GetString("FACE_FaceNoActivado", resourceCulture);
            }
        }
        
        public static string FACE_FacturaSinResolucion {
            get {
                return ResourceManager.GetString("FACE_FacturaSinResolucion", resourceCulture);
            }
        }
        
        public static string FACE_FaltaDocumentReferencesParaAttachedDocument {
            get {
                return ResourceManager.GetString("FACE_FaltaDocumentReferencesParaAttachedDocument", resourceCulture);
            }
        }
        
        public static string FACE_FaltanActividadesEconomicas {
            get {
                return ResourceManager.GetString("FACE_FaltanActividadesEconomicas", resourceCulture);
            }
        }
        
        public static string FACE_IdSetDePruebasNoEsValido {
            get {
                return ResourceManager.GetString("FACE_IdSetDePruebasNoEsValido", resourceCulture);
            }
        }
        
        public static string FACE_IdSoftware {
            get {
                return ResourceManager.GetString("FACE_IdSoftware", resourceCulture);
            }
        }
        
        public static string FACE_ImpresionPendienteDeAprobacionDian {
            get {
                return ResourceManager.GetString("FACE_ImpresionPendienteDeAprobacionDian", resourceCulture);
            }
        }
        
        public static string FACE_ImpuestoSinEtiquetaDeTipo {
            get {
                return ResourceManager.GetString("FACE_ImpuestoSinEtiquetaDeTipo", resourceCulture);
            }
        }
        
        public static string FACE_LlaveTecnicaResolucionNecesaria {
            get {
                return ResourceManager.GetString("FACE_LlaveTecnicaResolucionNecesaria", resourceCulture);
            }
        }
        
        public static string FACE_MedioDePagoSinEtiquetar {
            get {
                return ResourceManager.GetString("FACE_MedioDePagoSinEtiquetar", resourceCulture);
            }
        }
        
        public static string FACE_ModuloNoPermitido {
            get {
                return ResourceManager.GetString("FACE_ModuloNoPermitido", resourceCulture);
            }
        }
        
        public static string FACE_MonedaSinEtiquetar {
            get {
                return ResourceManager.GetString("FACE_MonedaSinEtiquetar", resourceCulture);
            }
        }
        
        public static string FACE_MultiplesEtiquetas {
            get {
                return ResourceManager.GetString("FACE_MultiplesEtiquetas", resourceCulture);
            }
        }
        
        public static string FACE_NoExisteP12FirmaDigital {
            get {
                return ResourceManager.GetString("FACE_NoExisteP12FirmaDigital", resourceCulture);
            }
        }
    }
}
