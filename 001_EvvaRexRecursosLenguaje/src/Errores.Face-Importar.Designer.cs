namespace EvvaRex.Recursos.Lenguaje {
    public partial class Errores {
        
        public static string FACE_NombreSoftwareNoAsignado {
            get {
                return ResourceManager.GetString("FACE_NombreSoftwareNoAsignado", resourceCulture);
            }
        }
        
        public static string FACE_NoPudeBloquearElCicloParaRealizarEnvio {
            get {
                return ResourceManager.GetString("FACE_NoPudeBloquearElCicloParaRealizarEnvio", resourceCulture);
            }
        }
        
        public static string FACE_NoSeEncontroRangosDeNumeracionAsociados {
            get {
                return ResourceManager.GetString("FACE_NoSeEncontroRangosDeNumeracionAsociados", resourceCulture);
            }
        }
        
        public static string FACE_NoSeleccionasteMotivoRechazo {
            get {
                return ResourceManager.GetString("FACE_NoSeleccionasteMotivoRechazo", resourceCulture);
            }
        }
        
        public static string FACE_NoSePudoActivarContingenciaDian {
            get {
                return ResourceManager.GetString("FACE_NoSePudoActivarContingenciaDian", resourceCulture);
            }
        }
        
        public static string FACE_NotaCreditoSinConcepto {
            get {
                return ResourceManager.GetString("FACE_NotaCreditoSinConcepto", resourceCulture);
            }
        }
        
        public static string FACE_NotaDebitoSinConcepto {
            get {
                return ResourceManager.GetString("FACE_NotaDebitoSinConcepto", resourceCulture);
            }
        }
        
        public static string FACE_NumeroDeFacturasDePrueba {
            get {
                return ResourceManager.GetString("FACE_NumeroDeFacturasDePrueba", resourceCulture);
            }
        }
        
        public static string FACE_NumeroDeNotasCrDePrueba {
            get {
                return ResourceManager.GetString("FACE_NumeroDeNotasCrDePrueba", resourceCulture);
            }
        }
        
        public static string FACE_NumeroDeNotasDbDePrueba {
            get {
                return ResourceManager.GetString("FACE_NumeroDeNotasDbDePrueba", resourceCulture);
            }
        }
        
        public static string FACE_NumeroMinDeFacturasDePruebaAprobadas {
            get {
                return ResourceManager.GetString("FACE_NumeroMinDeFacturasDePruebaAprobadas", resourceCulture);
            }
        }
        
        public static string FACE_NumeroMinDeNotasCrDePruebaAprobadas {
            get {
                return ResourceManager.GetString("FACE_NumeroMinDeNotasCrDePruebaAprobadas", resourceCulture);
            }
        }
        
        public static string FACE_NumeroMinDeNotasDbDePruebaAprobadas {
            get {
                return ResourceManager.GetString("FACE_NumeroMinDeNotasDbDePruebaAprobadas", resourceCulture);
            }
        }
        
        public static string FACE_PosElectronicoResolucionDocEquivRequerida {
            get {
                return ResourceManager.GetString("FACE_PosElectronicoResolucionDocEquivRequerida", resourceCulture);
            }
        }
        
        public static string FACE_PosElectronicoSinConfigurar {
            get {
                return ResourceManager.GetString("FACE_PosElectronicoSinConfigurar", resourceCulture);
            }
        }
        
        public static string FACE_PrecioTransaccionNoEncontrado {
            get {
                return ResourceManager.GetString("FACE_PrecioTransaccionNoEncontrado", resourceCulture);
            }
        }
        
        public static string FACE_RegistroContingencaiGuardadoEnLog {
            get {
                return ResourceManager.GetString("FACE_RegistroContingencaiGuardadoEnLog", resourceCulture);
            }
        }
        
        public static string FACE_ServicioDianNoDisponible {
            get {
                return ResourceManager.GetString("FACE_ServicioDianNoDisponible", resourceCulture);
            }
        }
        
        public static string FACE_SetAprobado {
            get {
                return ResourceManager.GetString("FACE_SetAprobado", resourceCulture);
            }
        }
        
        public static string FACE_SetDePruebasNoEncontrado {
            get {
                return ResourceManager.GetString("FACE_SetDePruebasNoEncontrado", resourceCulture);
            }
        }
        
        public static string FACE_SinEtiquetar {
            get {
                return ResourceManager.GetString("FACE_SinEtiquetar", resourceCulture);
            }
        }
        
        public static string FACE_SoftwarePin {
            get {
                return ResourceManager.GetString("FACE_SoftwarePin", resourceCulture);
            }
        }
        
        public static string FACE_TerceroDianNoConfigurado {
            get {
                return ResourceManager.GetString("FACE_TerceroDianNoConfigurado", resourceCulture);
            }
        }
        
        public static string FACE_TipoDeImpuestos {
            get {
                return ResourceManager.GetString("FACE_TipoDeImpuestos", resourceCulture);
            }
        }
        
        public static string FACE_TipoDeNotaAjusteNominaNoEsValido {
            get {
                return ResourceManager.GetString("FACE_TipoDeNotaAjusteNominaNoEsValido", resourceCulture);
            }
        }
        
        public static string FACE_TipoIdentificacionSinEtiquetar {
            get {
                return ResourceManager.GetString("FACE_TipoIdentificacionSinEtiquetar", resourceCulture);
            }
        }
        
        public static string FACE_UnidadDeMedidaSinEtiquetar {
            get {
                return ResourceManager.GetString("FACE_UnidadDeMedidaSinEtiquetar", resourceCulture);
            }
        }
        
        public static string FACE_ZonaPostalRequerida {
            get {
                return ResourceManager.GetString("FACE_ZonaPostalRequerida", resourceCulture);
            }
        }
        
        public static string FACTURACION_DetalleConErrores {
            get {
                return ResourceManager.GetString("FACTURACION_DetalleConErrores", resourceCulture);
            }
        }
        
        public static string FACTURACION_NoSePuedeFacturarParaDiferentesTerceros {
            get {
                return ResourceManager.GetString("FACTURACION_NoSePuedeFacturarParaDiferentesTerceros", resourceCulture);
            }
        }
        
        public static string FACTURACION_NoSePuedeFacturarSinDetalle {
            get {
                return ResourceManager.GetString("FACTURACION_NoSePuedeFacturarSinDetalle", resourceCulture);
            }
        }
        
        public static string FACTURACION_TerceroRequerido {
            get {
                return ResourceManager.GetString("FACTURACION_TerceroRequerido", resourceCulture);
            }
        }
        
        public static string FACTURACION_TipoDocFacturacionPOSElectronicoSinAsignar {
            get {
                return ResourceManager.GetString("FACTURACION_TipoDocFacturacionPOSElectronicoSinAsignar", resourceCulture);
            }
        }
        
        public static string FILTRODOCUMENTOS_EstadoPlanillaAcopio {
            get {
                return ResourceManager.GetString("FILTRODOCUMENTOS_EstadoPlanillaAcopio", resourceCulture);
            }
        }
        
        public static string FILTRODOCUMENTOS_Fechas {
            get {
                return ResourceManager.GetString("FILTRODOCUMENTOS_Fechas", resourceCulture);
            }
        }
        
        public static string FILTRODOCUMENTOS_ListaBodegas {
            get {
                return ResourceManager.GetString("FILTRODOCUMENTOS_ListaBodegas", resourceCulture);
            }
        }
        
        public static string FILTRODOCUMENTOS_Modulo {
            get {
                return ResourceManager.GetString("FILTRODOCUMENTOS_Modulo", resourceCulture);
            }
        }
        
        public static string GENERAL_ArchivoNoExiste {
            get {
                return ResourceManager.GetString("GENERAL_ArchivoNoExiste", resourceCulture);
            }
        }
        
        public static string GENERAL_BaseDescuentoRetencionNoEsValida {
            get {
                return ResourceManager.GetString("GENERAL_BaseDescuentoRetencionNoEsValida", resourceCulture);
            }
        }
        
        public static string GENERAL_BusquedaNoPermiteAgregarNuevo {
            get {
                return ResourceManager.GetString("GENERAL_BusquedaNoPermiteAgregarNuevo", resourceCulture);
            }
        }
        
        public static string GENERAL_CalculoPorcentajeDeduccionRequiereResultado {
            get {
                return ResourceManager.GetString("GENERAL_CalculoPorcentajeDeduccionRequiereResultado", resourceCulture);
            }
        }
        
        public static string GENERAL_CantidadARechazarMAyorQueDisponible {
            get {
                return ResourceManager.GetString("GENERAL_CantidadARechazarMAyorQueDisponible", resourceCulture);
            }
        }
        
        public static string GENERAL_CantidadDebeSerMayorQueCero {
            get {
                return ResourceManager.GetString("GENERAL_CantidadDebeSerMayorQueCero", resourceCulture);
            }
        }
        
        public static string GENERAL_CantidadNoPuedeSerNegativa {
            get {
                return ResourceManager.GetString("GENERAL_CantidadNoPuedeSerNegativa", resourceCulture);
            }
        }
        
        public static string GENERAL_CentroDeCostosRequerido {
            get {
                return ResourceManager.GetString("GENERAL_CentroDeCostosRequerido", resourceCulture);
            }
        }
        
        public static string GENERAL_CodigoNoEsValidoMuyGrande {
            get {
                return ResourceManager.GetString("GENERAL_CodigoNoEsValidoMuyGrande", resourceCulture);
            }
        }
        
        public static string GENERAL_CostoMenorQueCero {
            get {
                return ResourceManager.GetString("GENERAL_CostoMenorQueCero", resourceCulture);
            }
        }
        
        public static string GENERAL_CuentaContableRequerida {
            get {
                return ResourceManager.GetString("GENERAL_CuentaContableRequerida", resourceCulture);
            }
        }
        
        public static string GENERAL_CuentaContableRequeridaCompras {
            get {
                return ResourceManager.GetString("GENERAL_CuentaContableRequeridaCompras", resourceCulture);
            }
        }
        
        public static string GENERAL_CuentaContableRequeridaDevCompras {
            get {
                return ResourceManager.GetString("GENERAL_CuentaContableRequeridaDevCompras", resourceCulture);
            }
        }
        
        public static string GENERAL_CuentaContableRequeridaDevVentas {
            get {
                return ResourceManager.GetString("GENERAL_CuentaContableRequeridaDevVentas", resourceCulture);
            }
        }
        
        public static string GENERAL_CuentaContableRequeridaDiferido {
            get {
                return ResourceManager.GetString("GENERAL_CuentaContableRequeridaDiferido", resourceCulture);
            }
        }
        
        public static string GENERAL_CuentaContableRequeridaGasto {
            get {
                return ResourceManager.GetString("GENERAL_CuentaContableRequeridaGasto", resourceCulture);
            }
        }
        
        public static string GENERAL_CuentaContableRequeridaVentas {
            get {
                return ResourceManager.GetString("GENERAL_CuentaContableRequeridaVentas", resourceCulture);
            }
        }
        
        public static string GENERAL_DescuentoMayorQueBase {
            get {
                return ResourceManager.GetString("GENERAL_DescuentoMayorQueBase", resourceCulture);
            }
        }
        
        public static string GENERAL_DescuentoPuiePaginaEnValorNoImplementado {
            get {
                return ResourceManager.GetString("GENERAL_DescuentoPuiePaginaEnValorNoImplementado", resourceCulture);
            }
        }
        
        public static string GENERAL_DescuentoSinAutorizacion {
            get {
                return ResourceManager.GetString("GENERAL_DescuentoSinAutorizacion", resourceCulture);
            }
        }
        
        public static string GENERAL_DocumentoEnviadoPorCorreo {
            get {
                return ResourceManager.GetString("GENERAL_DocumentoEnviadoPorCorreo", resourceCulture);
            }
        }
        
        public static string GENERAL_DocumentoNaturalezaNoValidaRetencionEnDevoluciones {
            get {
                return ResourceManager.GetString("GENERAL_DocumentoNaturalezaNoValidaRetencionEnDevoluciones", resourceCulture);
            }
        }
        
        public static string GENERAL_DocumentoNoHabilitadoParaTipoDeItem {
            get {
                return ResourceManager.GetString("GENERAL_DocumentoNoHabilitadoParaTipoDeItem", resourceCulture);
            }
        }
        
        public static string GENERAL_DocumentoNoSePuedeBloquear {
            get {
                return ResourceManager.GetString("GENERAL_DocumentoNoSePuedeBloquear", resourceCulture);
            }
        }
        
        public static string GENERAL_DocumentoNoSePuedeLiberarElBloqueo {
            get {
                return ResourceManager.GetString("GENERAL_DocumentoNoSePuedeLiberarElBloqueo", resourceCulture);
            }
        }
        
        public static string GENERAL_DocumentoProgramadoParaEnvio {
            get {
                return ResourceManager.GetString("GENERAL_DocumentoProgramadoParaEnvio", resourceCulture);
            }
        }
        
        public static string GENERAL_ElementoBloqueado {
            get {
                return ResourceManager.GetString("GENERAL_ElementoBloqueado", resourceCulture);
            }
        }
        
        public static string GENERAL_ElTerceroNoAplicaDescuentosComerciales {
            get {
                return ResourceManager.GetString("GENERAL_ElTerceroNoAplicaDescuentosComerciales", resourceCulture);
            }
        }
        
        public static string GENERAL_EmailAjustado {
            get {
                return ResourceManager.GetString("GENERAL_EmailAjustado", resourceCulture);
            }
        }
        
        public static string GENERAL_EmailNoEsValido {
            get {
                return ResourceManager.GetString("GENERAL_EmailNoEsValido", resourceCulture);
            }
        }
        
        public static string GENERAL_EmailRequerido {
            get {
                return ResourceManager.GetString("GENERAL_EmailRequerido", resourceCulture);
            }
        }
        
        public static string GENERAL_EmpresaNoPermiteDescuentoComercial {
            get {
                return ResourceManager.GetString("GENERAL_EmpresaNoPermiteDescuentoComercial", resourceCulture);
            }
        }
        
        public static string GENERAL_EmpresaNoPermiteObsequios {
            get {
                return ResourceManager.GetString("GENERAL_EmpresaNoPermiteObsequios", resourceCulture);
            }
        }
        
        public static string GENERAL_EmpresaSinUbicacionGeografica {
            get {
                return ResourceManager.GetString("GENERAL_EmpresaSinUbicacionGeografica", resourceCulture);
            }
        }
        
        public static string GENERAL_EntityFramework {
            get {
                return ResourceManager.GetString("GENERAL_EntityFramework", resourceCulture);
            }
        }
        
        public static string GENERAL_ErrorActualizandoImagenECommerce {
            get {
                return ResourceManager.GetString("GENERAL_ErrorActualizandoImagenECommerce", resourceCulture);
            }
        }
        
        public static string GENERAL_ErrorAlConectarSMO {
            get {
                return ResourceManager.GetString("GENERAL_ErrorAlConectarSMO", resourceCulture);
            }
        }
        
        public static string GENERAL_ErrorCalculoEdad {
            get {
                return ResourceManager.GetString("GENERAL_ErrorCalculoEdad", resourceCulture);
            }
        }
        
        public static string GENERAL_ErrorCalculoEdadFechaNacimientoMayorFechaIndicada {
            get {
                return ResourceManager.GetString("GENERAL_ErrorCalculoEdadFechaNacimientoMayorFechaIndicada", resourceCulture);
            }
        }
        
        public static string GENERAL_ErrorContactandoServicioECommerce {
            get {
                return ResourceManager.GetString("GENERAL_ErrorContactandoServicioECommerce", resourceCulture);
            }
        }
        
        public static string GENERAL_ErrorCriticoSuspender {
            get {
                return ResourceManager.GetString("GENERAL_ErrorCriticoSuspender", resourceCulture);
            }
        }
        
        public static string GENERAL_ErrorDeserializandoRespuestaTipoIncorrecto {
            get {
                return ResourceManager.GetString("GENERAL_ErrorDeserializandoRespuestaTipoIncorrecto", resourceCulture);
            }
        }
        
        public static string GENERAL_ErrorHabilitandoDian {
            get {
                return ResourceManager.GetString("GENERAL_ErrorHabilitandoDian", resourceCulture);
            }
        }
        
        public static string GENERAL_ErrorModificandoTablaDropCreate {
            get {
                return ResourceManager.GetString("GENERAL_ErrorModificandoTablaDropCreate", resourceCulture);
            }
        }
        
        public static string GENERAL_ErrorModificandoTablaSimple {
            get {
                return ResourceManager.GetString("GENERAL_ErrorModificandoTablaSimple", resourceCulture);
            }
        }
        
        public static string GENERAL_ErrorObteniendoAccesoImpresora {
            get {
                return ResourceManager.GetString("GENERAL_ErrorObteniendoAccesoImpresora", resourceCulture);
            }
        }
        
        public static string GENERAL_EsquemaSinCompilar {
            get {
                return ResourceManager.GetString("GENERAL_EsquemaSinCompilar", resourceCulture);
            }
        }
        
        public static string GENERAL_Exception {
            get {
                return ResourceManager.GetString("GENERAL_Exception", resourceCulture);
            }
        }
        
        public static string GENERAL_FechaCerrada {
            get {
                return ResourceManager.GetString("GENERAL_FechaCerrada", resourceCulture);
            }
        }
        
        public static string GENERAL_FechaInicialMayorQueFechaFinal {
            get {
                return ResourceManager.GetString("GENERAL_FechaInicialMayorQueFechaFinal", resourceCulture);
            }
        }
        
        public static string GENERAL_FechaNoValida {
            get {
                return ResourceManager.GetString("GENERAL_FechaNoValida", resourceCulture);
            }
        }
        
        public static string GENERAL_FileIONoSePudoCrearElDirectorio {
            get {
                return ResourceManager.GetString("GENERAL_FileIONoSePudoCrearElDirectorio", resourceCulture);
            }
        }
        
        public static string GENERAL_GenericError {
            get {
                return ResourceManager.GetString("GENERAL_GenericError", resourceCulture);
            }
        }
        
        public static string GENERAL_InterrumpidoErroresPrevios {
            get {
                return ResourceManager.GetString("GENERAL_InterrumpidoErroresPrevios", resourceCulture);
            }
        }
        
        public static string GENERAL_ItemEsNull {
            get {
                return ResourceManager.GetString("GENERAL_ItemEsNull", resourceCulture);
            }
        }
        
        public static string GENERAL_ItemNoAplicaParaDescuentoComercial {
            get {
                return ResourceManager.GetString("GENERAL_ItemNoAplicaParaDescuentoComercial", resourceCulture);
            }
        }
        
        public static string GENERAL_ListaDePreciosDebeSerVentas {
            get {
                return ResourceManager.GetString("GENERAL_ListaDePreciosDebeSerVentas", resourceCulture);
            }
        }
        
        public static string GENERAL_ListaNumericaNoEsVálida {
            get {
                return ResourceManager.GetString("GENERAL_ListaNumericaNoEsVálida", resourceCulture);
            }
        }
        
        public static string GENERAL_ListaPreciosNoExiste {
            get {
                return ResourceManager.GetString("GENERAL_ListaPreciosNoExiste", resourceCulture);
            }
        }
        
        public static string GENERAL_ListaPreciosSistemaNoExiste {
            get {
                return ResourceManager.GetString("GENERAL_ListaPreciosSistemaNoExiste", resourceCulture);
            }
        }
        
        public static string GENERAL_MailBoxCantAuthenticate {
            get {
                return ResourceManager.GetString("GENERAL_MailBoxCantAuthenticate", resourceCulture);
            }
        }
        
        public static string GENERAL_MailBoxException {
            get {
                return ResourceManager.GetString("GENERAL_MailBoxException", resourceCulture);
            }
        }
        
        public static string GENERAL_MailBoxProtocolException {
            get {
                return ResourceManager.GetString("GENERAL_MailBoxProtocolException", resourceCulture);
            }
        }
        
        public static string GENERAL_ModuloNoAplicaAjusteAlPeso {
            get {
                return ResourceManager.GetString("GENERAL_ModuloNoAplicaAjusteAlPeso", resourceCulture);
            }
        }
        
        public static string GENERAL_ModuloNoExiste {
            get {
                return ResourceManager.GetString("GENERAL_ModuloNoExiste", resourceCulture);
            }
        }
        
        public static string GENERAL_NadaParaImprimir {
            get {
                return ResourceManager.GetString("GENERAL_NadaParaImprimir", resourceCulture);
            }
        }
        
        public static string GENERAL_NoExisteListaDePrecios {
            get {
                return ResourceManager.GetString("GENERAL_NoExisteListaDePrecios", resourceCulture);
            }
        }
        
        public static string GENERAL_NoHasSeleccionadoUnaImpresora {
            get {
                return ResourceManager.GetString("GENERAL_NoHasSeleccionadoUnaImpresora", resourceCulture);
            }
        }
        
        public static string GENERAL_NoHayFormatoParaImprimirONoExiste {
            get {
                return ResourceManager.GetString("GENERAL_NoHayFormatoParaImprimirONoExiste", resourceCulture);
            }
        }
        
        public static string GENERAL_NoIndicoNombreArchivoAGuardar {
            get {
                return ResourceManager.GetString("GENERAL_NoIndicoNombreArchivoAGuardar", resourceCulture);
            }
        }
        
        public static string GENERAL_NoInternetConnection {
            get {
                return ResourceManager.GetString("GENERAL_NoInternetConnection", resourceCulture);
            }
        }
        
        public static string GENERAL_NombreCopiasNoEsValido {
            get {
                return ResourceManager.GetString("GENERAL_NombreCopiasNoEsValido", resourceCulture);
            }
        }
        
        public static string GENERAL_NoPuedeAplicarDesuentoItemObsequios {
            get {
                return ResourceManager.GetString("GENERAL_NoPuedeAplicarDesuentoItemObsequios", resourceCulture);
            }
        }
        
        public static string GENERAL_NoPuedeAplicarObsequioItemDesuento {
            get {
                return ResourceManager.GetString("GENERAL_NoPuedeAplicarObsequioItemDesuento", resourceCulture);
            }
        }
        
        public static string GENERAL_NoPuedoHacerOtraBusqueda {
            get {
                return ResourceManager.GetString("GENERAL_NoPuedoHacerOtraBusqueda", resourceCulture);
            }
        }
        
        public static string GENERAL_NoSePudoAplicarTasaDescuentoComercial {
            get {
                return ResourceManager.GetString("GENERAL_NoSePudoAplicarTasaDescuentoComercial", resourceCulture);
            }
        }
        
        public static string GENERAL_NoSePudoAsignarTRM {
            get {
                return ResourceManager.GetString("GENERAL_NoSePudoAsignarTRM", resourceCulture);
            }
        }
        
        public static string GENERAL_NoSePudoCargarElModulo {
            get {
                return ResourceManager.GetString("GENERAL_NoSePudoCargarElModulo", resourceCulture);
            }
        }
        
        public static string GENERAL_NoSePudoEliminar {
            get {
                return ResourceManager.GetString("GENERAL_NoSePudoEliminar", resourceCulture);
            }
        }
        
        public static string GENERAL_NoSePudoEliminarElItem {
            get {
                return ResourceManager.GetString("GENERAL_NoSePudoEliminarElItem", resourceCulture);
            }
        }
        
        public static string GENERAL_NoSePudoGenerarPdfDocumento {
            get {
                return ResourceManager.GetString("GENERAL_NoSePudoGenerarPdfDocumento", resourceCulture);
            }
        }
        
        public static string GENERAL_NoSePudoImprimir {
            get {
                return ResourceManager.GetString("GENERAL_NoSePudoImprimir", resourceCulture);
            }
        }
        
        public static string GENERAL_NoSePudoLeerArchivoDeExcel {
            get {
                return ResourceManager.GetString("GENERAL_NoSePudoLeerArchivoDeExcel", resourceCulture);
            }
        }
        
        public static string GENERAL_NoSePudoSeleccionar {
            get {
                return ResourceManager.GetString("GENERAL_NoSePudoSeleccionar", resourceCulture);
            }
        }
        
        public static string GENERAL_NoSePuedeAplicarCantidadObsequioMayorQueCantidadTotal {
            get {
                return ResourceManager.GetString("GENERAL_NoSePuedeAplicarCantidadObsequioMayorQueCantidadTotal", resourceCulture);
            }
        }
        
        public static string GENERAL_NoSePuedeAproximarALaMonedaSinContexto {
            get {
                return ResourceManager.GetString("GENERAL_NoSePuedeAproximarALaMonedaSinContexto", resourceCulture);
            }
        }
        
        public static string GENERAL_NumeroCopiasNoEsValido {
            get {
                return ResourceManager.GetString("GENERAL_NumeroCopiasNoEsValido", resourceCulture);
            }
        }
        
        public static string GENERAL_PapelParaImprimir {
            get {
                return ResourceManager.GetString("GENERAL_PapelParaImprimir", resourceCulture);
            }
        }
        
        public static string GENERAL_ParaSolucionar {
            get {
                return ResourceManager.GetString("GENERAL_ParaSolucionar", resourceCulture);
            }
        }
        
        public static string GENERAL_PrecioMenorQueCero {
            get {
                return ResourceManager.GetString("GENERAL_PrecioMenorQueCero", resourceCulture);
            }
        }
        
        public static string GENERAL_RegistroDocNoExiste {
            get {
                return ResourceManager.GetString("GENERAL_RegistroDocNoExiste", resourceCulture);
            }
        }
        
        public static string GENERAL_SeRequiereAlMenosUnTipoDetransaccion {
            get {
                return ResourceManager.GetString("GENERAL_SeRequiereAlMenosUnTipoDetransaccion", resourceCulture);
            }
        }
        
        public static string GENERAL_SinAprobacion {
            get {
                return ResourceManager.GetString("GENERAL_SinAprobacion", resourceCulture);
            }
        }
        
        public static string GENERAL_SinImplementar {
            get {
                return ResourceManager.GetString("GENERAL_SinImplementar", resourceCulture);
            }
        }
        
        public static string GENERAL_SinInconsistencias {
            get {
                return ResourceManager.GetString("GENERAL_SinInconsistencias", resourceCulture);
            }
        }
        
        public static string GENERAL_SinPermisoEjecucion {
            get {
                return ResourceManager.GetString("GENERAL_SinPermisoEjecucion", resourceCulture);
            }
        }
        
        public static string GENERAL_SinPermisoParaImprimir {
            get {
                return ResourceManager.GetString("GENERAL_SinPermisoParaImprimir", resourceCulture);
            }
        }
        
        public static string GENERAL_SistemaOcupado {
            get {
                return ResourceManager.GetString("GENERAL_SistemaOcupado", resourceCulture);
            }
        }
        
        public static string GENERAL_TareaIniciada {
            get {
                return ResourceManager.GetString("GENERAL_TareaIniciada", resourceCulture);
            }
        }
        
        public static string GENERAL_TasaDescuentoMayorQue99 {
            get {
                return ResourceManager.GetString("GENERAL_TasaDescuentoMayorQue99", resourceCulture);
            }
        }
        
        public static string GENERAL_TasaDescuentoMayorQuePermitidaEmpresa {
            get {
                return ResourceManager.GetString("GENERAL_TasaDescuentoMayorQuePermitidaEmpresa", resourceCulture);
            }
        }
        
        public static string GENERAL_TasaDescuentoMayorQuePermitidaTercero {
            get {
                return ResourceManager.GetString("GENERAL_TasaDescuentoMayorQuePermitidaTercero", resourceCulture);
            }
        }
        
        public static string GENERAL_TasaDescuentoRetencionNoEsValida {
            get {
                return ResourceManager.GetString("GENERAL_TasaDescuentoRetencionNoEsValida", resourceCulture);
            }
        }
        
        public static string GENERAL_TasaEmpresaDescuentosComercialesEsCero {
            get {
                return ResourceManager.GetString("GENERAL_TasaEmpresaDescuentosComercialesEsCero", resourceCulture);
            }
        }
        
        public static string GENERAL_TipoIdentificacionEmpresaRequerido {
            get {
                return ResourceManager.GetString("GENERAL_TipoIdentificacionEmpresaRequerido", resourceCulture);
            }
        }
        
        public static string GENERAL_TipoIDentificacionNoValida {
            get {
                return ResourceManager.GetString("GENERAL_TipoIDentificacionNoValida", resourceCulture);
            }
        }
        
        public static string GENERAL_UnauthorizedAccessExceptionRansomWareProtection {
            get {
                return ResourceManager.GetString("GENERAL_UnauthorizedAccessExceptionRansomWareProtection", resourceCulture);
            }
        }
        
        public static string GENERAL_UnidadDeMedidaNoExiste {
            get {
                return ResourceManager.GetString("GENERAL_UnidadDeMedidaNoExiste", resourceCulture);
            }
        }
        
        public static string GENERAL_UsuarioSinCredenciales {
            get {
                return ResourceManager.GetString("GENERAL_UsuarioSinCredenciales", resourceCulture);
            }
        }
        
        public static string GENERAL_YaExisteUnTerceroIdentificado {
            get {
                return ResourceManager.GetString("GENERAL_YaExisteUnTerceroIdentificado", resourceCulture);
            }
        }
        
        public static string GRAMAS_NoSePudoDibujarSimbolo {
            get {
                return ResourceManager.GetString("GRAMAS_NoSePudoDibujarSimbolo", resourceCulture);
            }
        }
        
        public static string GRAMAS_PosicionSimboloNoValida {
            get {
                return ResourceManager.GetString("GRAMAS_PosicionSimboloNoValida", resourceCulture);
            }
        }
        
        public static string IMPORT_CampoNoTieneElValorEsperado {
            get {
                return ResourceManager.GetString("IMPORT_CampoNoTieneElValorEsperado", resourceCulture);
            }
        }
        
        public static string IMPORT_RecuerdeUsarCodigoenLugarDeNombre {
            get {
                return ResourceManager.GetString("IMPORT_RecuerdeUsarCodigoenLugarDeNombre", resourceCulture);
            }
        }
        
        public static string IMPORTAR_ArchivoSinSeleccionarOVacio {
            get {
                return ResourceManager.GetString("IMPORTAR_ArchivoSinSeleccionarOVacio", resourceCulture);
            }
        }
        
        public static string IMPORTAR_ArchivoSinValidar {
            get {
                return ResourceManager.GetString("IMPORTAR_ArchivoSinValidar", resourceCulture);
            }
        }
        
        public static string IMPORTAR_ColumnaRequeridaSinValor {
            get {
                return ResourceManager.GetString("IMPORTAR_ColumnaRequeridaSinValor", resourceCulture);
            }
        }
        
        public static string IMPORTAR_ColumnasExcelSinAsignar {
            get {
                return ResourceManager.GetString("IMPORTAR_ColumnasExcelSinAsignar", resourceCulture);
            }
        }
        
        public static string IMPORTAR_CtaCorriente_SinFrecuenciaCuota {
            get {
                return ResourceManager.GetString("IMPORTAR_CtaCorriente_SinFrecuenciaCuota", resourceCulture);
            }
        }
        
        public static string IMPORTAR_CtaCorriente_SinPeriodoCuota {
            get {
                return ResourceManager.GetString("IMPORTAR_CtaCorriente_SinPeriodoCuota", resourceCulture);
            }
        }
        
        public static string IMPORTAR_CtaCorriente_SinValorCuota {
            get {
                return ResourceManager.GetString("IMPORTAR_CtaCorriente_SinValorCuota", resourceCulture);
            }
        }
        
        public static string IMPORTAR_DataValidationNotSet {
            get {
                return ResourceManager.GetString("IMPORTAR_DataValidationNotSet", resourceCulture);
            }
        }
        
        public static string IMPORTAR_FaltaColumnaEnElArchivo {
            get {
                return ResourceManager.GetString("IMPORTAR_FaltaColumnaEnElArchivo", resourceCulture);
            }
        }
        
        public static string IMPORTAR_RegistrosConInconsistencias {
            get {
                return ResourceManager.GetString("IMPORTAR_RegistrosConInconsistencias", resourceCulture);
            }
        }
        
        public static string IMPORTAR_TerceroNoExisteItemGastos {
            get {
                return ResourceManager.GetString("IMPORTAR_TerceroNoExisteItemGastos", resourceCulture);
            }
        }
        
        public static string IMPORTAR_TerceroNoExisteItemIntereses {
            get {
                return ResourceManager.GetString("IMPORTAR_TerceroNoExisteItemIntereses", resourceCulture);
            }
        }
        
        public static string IMPORTAR_TipoDeDatoNoPermitido {
            get {
                return ResourceManager.GetString("IMPORTAR_TipoDeDatoNoPermitido", resourceCulture);
            }
        }
        
        public static string IMPORTAR_ValorParaLaPropiedadNoEsValido {
            get {
                return ResourceManager.GetString("IMPORTAR_ValorParaLaPropiedadNoEsValido", resourceCulture);
            }
        }
    }
}
