namespace EvvaRex.Recursos.Lenguaje {
    public partial class Errores {

        public static string SERVICIOSPUBLICOS_ContratoConSuspTerminacionPendienteEfectuar {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ContratoConSuspTerminacionPendienteEfectuar", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ErrorGenerandoCartera {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ErrorGenerandoCartera", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_EventoSuspensionSinFactura {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_EventoSuspensionSinFactura", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_FaltaCiclo {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_FaltaCiclo", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_FaltaFechaLimiteDePago {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_FaltaFechaLimiteDePago", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_FaltaFechaLimiteDePagoRecargo {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_FaltaFechaLimiteDePagoRecargo", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_FechaLimitePagoMenorQueFechaFactura {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_FechaLimitePagoMenorQueFechaFactura", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_FechaRecargoMenorQueFechaLimitePago {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_FechaRecargoMenorQueFechaLimitePago", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ItemCBCSinPrecioEnListaTercero {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ItemCBCSinPrecioEnListaTercero", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ItemNoPermiteCuotas {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ItemNoPermiteCuotas", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ItemYaPertenceACbc {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ItemYaPertenceACbc", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_MaximoCuotasPermitidas {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_MaximoCuotasPermitidas", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ModoGeneracionFacturasNoSeleccionado {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ModoGeneracionFacturasNoSeleccionado", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_MovimientoSinConceptoTransaccional {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_MovimientoSinConceptoTransaccional", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_NoExisteCilco {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_NoExisteCilco", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_NoSeCargaronLosParametrosFacturar {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_NoSeCargaronLosParametrosFacturar", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_NoSeHaGeneradoPDFSector {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_NoSeHaGeneradoPDFSector", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_NoSePudoConfigurarElReporte {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_NoSePudoConfigurarElReporte", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_PreprocesoConErrores {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_PreprocesoConErrores", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ReprocesoNecesarioParaConfirmar {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ReprocesoNecesarioParaConfirmar", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_RubroNoPerteneceATipoContrato {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_RubroNoPerteneceATipoContrato", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ServicioInstalacionPordefectoNoDefinido {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ServicioInstalacionPordefectoNoDefinido", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ServicioReconexionPordefectoNoDefinido {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ServicioReconexionPordefectoNoDefinido", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ServicioSuspensionPordefectoNoDefinido {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ServicioSuspensionPordefectoNoDefinido", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ServicioTerminacionPordefectoNoDefinido {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ServicioTerminacionPordefectoNoDefinido", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_TasaInteresMoraGlobal {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_TasaInteresMoraGlobal", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_TerceroNoEncontrado {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_TerceroNoEncontrado", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_TipoDocumentoContratosSinConfigurar {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_TipoDocumentoContratosSinConfigurar", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_TipoEventoModificarCBCSinConfigurar {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_TipoEventoModificarCBCSinConfigurar", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_TipoServicioNoEspecificado {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_TipoServicioNoEspecificado", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_TipoServicioRequiereDescripcion {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_TipoServicioRequiereDescripcion", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_TipoServicioRequiereDocFactura {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_TipoServicioRequiereDocFactura", resourceCulture);
            }
        }

        public static string SinImplementar {
            get {
                return EvvaRex.Recursos.Lenguaje.Errores.ResourceManager.GetString("SinImplementar", resourceCulture);
            }
        }

        public static string TAGS_EtiquetaDebeSerMenorDe150Chars {
            get {
                return ResourceManager.GetString("TAGS_EtiquetaDebeSerMenorDe150Chars", resourceCulture);
            }
        }

        public static string TAGS_EtiquetaNoEliminada {
            get {
                return ResourceManager.GetString("TAGS_EtiquetaNoEliminada", resourceCulture);
            }
        }

        public static string TAGS_EtiquetaRequerida {
            get {
                return ResourceManager.GetString("TAGS_EtiquetaRequerida", resourceCulture);
            }
        }

        public static string TAGS_EtiquetaRequiereValorAdjunto {
            get {
                return ResourceManager.GetString("TAGS_EtiquetaRequiereValorAdjunto", resourceCulture);
            }
        }

        public static string TAGS_EtiquetaYaFueAsignada {
            get {
                return ResourceManager.GetString("TAGS_EtiquetaYaFueAsignada", resourceCulture);
            }
        }

        public static string TAGS_EtiquetaYaNoEstaAsignada {
            get {
                return ResourceManager.GetString("TAGS_EtiquetaYaNoEstaAsignada", resourceCulture);
            }
        }

        public static string TAGS_FaltaGrupo {
            get {
                return ResourceManager.GetString("TAGS_FaltaGrupo", resourceCulture);
            }
        }

        public static string TAGS_GetTaggedEntitiesClassDoesNotMatch {
            get {
                return ResourceManager.GetString("TAGS_GetTaggedEntitiesClassDoesNotMatch", resourceCulture);
            }
        }

        public static string TAGS_ItemSinEtiquetaEnGrupo {
            get {
                return ResourceManager.GetString("TAGS_ItemSinEtiquetaEnGrupo", resourceCulture);
            }
        }

        public static string TAGS_ItemVariasEtiquetasDeGrupo {
            get {
                return ResourceManager.GetString("TAGS_ItemVariasEtiquetasDeGrupo", resourceCulture);
            }
        }

        public static string TAGS_MaximoEtiquetasAsignado {
            get {
                return ResourceManager.GetString("TAGS_MaximoEtiquetasAsignado", resourceCulture);
            }
        }

        public static string TAGS_MultiplicidadIgualEsperada {
            get {
                return ResourceManager.GetString("TAGS_MultiplicidadIgualEsperada", resourceCulture);
            }
        }

        public static string TAGS_MultiplicidadMasEsperada {
            get {
                return ResourceManager.GetString("TAGS_MultiplicidadMasEsperada", resourceCulture);
            }
        }

        public static string TAGS_MultiplicidadNoValida {
            get {
                return ResourceManager.GetString("TAGS_MultiplicidadNoValida", resourceCulture);
            }
        }

        public static string TAGS_NombreEtiquetaRequerido {
            get {
                return ResourceManager.GetString("TAGS_NombreEtiquetaRequerido", resourceCulture);
            }
        }

        public static string TAGS_NombreRequerido {
            get {
                return ResourceManager.GetString("TAGS_NombreRequerido", resourceCulture);
            }
        }

        public static string TAGS_OtraEtiquetaMismoCodigo {
            get {
                return ResourceManager.GetString("TAGS_OtraEtiquetaMismoCodigo", resourceCulture);
            }
        }

        public static string TAGS_OtraEtiquetaMismoNombre {
            get {
                return ResourceManager.GetString("TAGS_OtraEtiquetaMismoNombre", resourceCulture);
            }
        }

        public static string TAGS_YaExisteEtiquetaEnGrupo {
            get {
                return ResourceManager.GetString("TAGS_YaExisteEtiquetaEnGrupo", resourceCulture);
            }
        }

        public static string TAGS_YaExisteUnaEtiquetaConEseNombre {
            get {
                return ResourceManager.GetString("TAGS_YaExisteUnaEtiquetaConEseNombre", resourceCulture);
            }
        }

        public static string SOA_CantDeleteUpdateCustomersUpdating {
            get {
                return ResourceManager.GetString("SOA_CantDeleteUpdateCustomersUpdating", resourceCulture);
            }
        }

        public static string SOA_CustomerNotFound {
            get {
                return ResourceManager.GetString("SOA_CustomerNotFound", resourceCulture);
            }
        }

        public static string SOA_DispositivoInactivo {
            get {
                return ResourceManager.GetString("SOA_DispositivoInactivo", resourceCulture);
            }
        }

        public static string SOA_ElDispositivoNoPerteneceAlClienteIndicado {
            get {
                return ResourceManager.GetString("SOA_ElDispositivoNoPerteneceAlClienteIndicado", resourceCulture);
            }
        }

        public static string SOA_InactiveUser {
            get {
                return ResourceManager.GetString("SOA_InactiveUser", resourceCulture);
            }
        }

        public static string SOA_NoSeEncontroDispositivoPorDeviceGuid {
            get {
                return ResourceManager.GetString("SOA_NoSeEncontroDispositivoPorDeviceGuid", resourceCulture);
            }
        }

        public static string SOA_NoSePudoOBtenerLicencia {
            get {
                return ResourceManager.GetString("SOA_NoSePudoOBtenerLicencia", resourceCulture);
            }
        }

        public static string SOA_NoUpdatesAvailable {
            get {
                return ResourceManager.GetString("SOA_NoUpdatesAvailable", resourceCulture);
            }
        }

        public static string SOA_PushUpdateError {
            get {
                return ResourceManager.GetString("SOA_PushUpdateError", resourceCulture);
            }
        }

        public static string SOA_ServicioNoDisponible {
            get {
                return ResourceManager.GetString("SOA_ServicioNoDisponible", resourceCulture);
            }
        }

        public static string SOA_SinLicencias {
            get {
                return ResourceManager.GetString("SOA_SinLicencias", resourceCulture);
            }
        }

        public static string SOA_SinPolizaDeSoporte {
            get {
                return ResourceManager.GetString("SOA_SinPolizaDeSoporte", resourceCulture);
            }
        }

        public static string SOA_SuscripcionInactiva {
            get {
                return ResourceManager.GetString("SOA_SuscripcionInactiva", resourceCulture);
            }
        }

        public static string SOA_SuscripcionNoExiste {
            get {
                return ResourceManager.GetString("SOA_SuscripcionNoExiste", resourceCulture);
            }
        }

        public static string SOA_TokenEmpresaNoValido {
            get {
                return ResourceManager.GetString("SOA_TokenEmpresaNoValido", resourceCulture);
            }
        }

        public static string SOA_UpdateDoesntExists {
            get {
                return ResourceManager.GetString("SOA_UpdateDoesntExists", resourceCulture);
            }
        }

        public static string TERCERO_ItemNoEnListaCompras {
            get {
                return ResourceManager.GetString("TERCERO_ItemNoEnListaCompras", resourceCulture);
            }
        }

        public static string TERCERO_NoExiste {
            get {
                return ResourceManager.GetString("TERCERO_NoExiste", resourceCulture);
            }
        }

        public static string TERCERO_NoExisteIdentificacion {
            get {
                return ResourceManager.GetString("TERCERO_NoExisteIdentificacion", resourceCulture);
            }
        }

        public static string TERCERO_Existe {
            get {
                return ResourceManager.GetString("TERCERO_Existe", resourceCulture);
            }
        }

        public static string TERCERO_SinListaCompras {
            get {
                return ResourceManager.GetString("TERCERO_SinListaCompras", resourceCulture);
            }
        }

        public static string TERCERO_PrimerNombreRequerido {
            get {
                return ResourceManager.GetString("TERCERO_PrimerNombreRequerido", resourceCulture);
            }
        }

        public static string TERCERO_NombreRazonSocialRequerido {
            get {
                return ResourceManager.GetString("TERCERO_NombreRazonSocialRequerido", resourceCulture);
            }
        }

        public static string TERCERO_TipoAsociadoNecesario {
            get {
                return ResourceManager.GetString("TERCERO_TipoAsociadoNecesario", resourceCulture);
            }
        }

        public static string TERCERO_SinClasificarComoCliente {
            get {
                return ResourceManager.GetString("TERCERO_SinClasificarComoCliente", resourceCulture);
            }
        }

        public static string TERCERO_SinClasificarComoProveedor {
            get {
                return ResourceManager.GetString("TERCERO_SinClasificarComoProveedor", resourceCulture);
            }
        }

        public static string TERCERO_TipoDePersonaNoValido {
            get {
                return ResourceManager.GetString("TERCERO_TipoDePersonaNoValido", resourceCulture);
            }
        }

        public static string TERCERO_EmpleadoCargoRequerido {
            get {
                return ResourceManager.GetString("TERCERO_EmpleadoCargoRequerido", resourceCulture);
            }
        }

        public static string TERCERO_EmpleadoFechaIngreso {
            get {
                return ResourceManager.GetString("TERCERO_EmpleadoFechaIngreso", resourceCulture);
            }
        }

        public static string TERCERO_EmpleadoFechaRetiro {
            get {
                return ResourceManager.GetString("TERCERO_EmpleadoFechaRetiro", resourceCulture);
            }
        }

        public static string TERCERO_EmpleadoEPS {
            get {
                return ResourceManager.GetString("TERCERO_EmpleadoEPS", resourceCulture);
            }
        }

        public static string TERCERO_EmpleadoMedioDePagoNomina {
            get {
                return ResourceManager.GetString("TERCERO_EmpleadoMedioDePagoNomina", resourceCulture);
            }
        }

        public static string TERCERO_EmpleadoCuentaBancaria {
            get {
                return ResourceManager.GetString("TERCERO_EmpleadoCuentaBancaria", resourceCulture);
            }
        }

        public static string TERCERO_EmpleadoSinEntidadFinanciera {
            get {
                return ResourceManager.GetString("TERCERO_EmpleadoSinEntidadFinanciera", resourceCulture);
            }
        }

        public static string TERCERO_EmpleadoSinSalarioBasico {
            get {
                return ResourceManager.GetString("TERCERO_EmpleadoSinSalarioBasico", resourceCulture);
            }
        }

        public static string TERCERO_EmpleadoSinTipoDeCuenta {
            get {
                return ResourceManager.GetString("TERCERO_EmpleadoSinTipoDeCuenta", resourceCulture);
            }
        }

        public static string TERCERO_EmpleadoSinCentroDeCostos {
            get {
                return ResourceManager.GetString("TERCERO_EmpleadoSinCentroDeCostos", resourceCulture);
            }
        }

        public static string TERCERO_EmpleadoSinPlantillaTurnos {
            get {
                return ResourceManager.GetString("TERCERO_EmpleadoSinPlantillaTurnos", resourceCulture);
            }
        }

        public static string TERCERO_EmpleadoLiquidarTodoComoOrdinario {
            get {
                return ResourceManager.GetString("TERCERO_EmpleadoLiquidarTodoComoOrdinario", resourceCulture);
            }
        }

        public static string TERCERO_EmpleadoBasiconSinUM {
            get {
                return ResourceManager.GetString("TERCERO_EmpleadoBasiconSinUM", resourceCulture);
            }
        }

        public static string TERCERO_EmailRequeridoParaLicenciamiento {
            get {
                return ResourceManager.GetString("TERCERO_EmailRequeridoParaLicenciamiento", resourceCulture);
            }
        }

        public static string TERCERO_EmpleadoInactivo {
            get {
                return ResourceManager.GetString("TERCERO_EmpleadoInactivo", resourceCulture);
            }
        }

        public static string TERCERO_TituloProfesionalNoEsValido {
            get {
                return ResourceManager.GetString("TERCERO_TituloProfesionalNoEsValido", resourceCulture);
            }
        }

        public static string TERCERO_SinConceptoTransVenta {
            get {
                return ResourceManager.GetString("TERCERO_SinConceptoTransVenta", resourceCulture);
            }
        }

        public static string TERCERO_SInListaPreciosVenta {
            get {
                return ResourceManager.GetString("TERCERO_SInListaPreciosVenta", resourceCulture);
            }
        }

        public static string TERCERO_RolNoImplementado {
            get {
                return ResourceManager.GetString("TERCERO_RolNoImplementado", resourceCulture);
            }
        }

        public static string TERCERO_ErrorPredeterminados {
            get {
                return ResourceManager.GetString("TERCERO_ErrorPredeterminados", resourceCulture);
            }
        }

        public static string TERCERO_ErrorPredeterminadosCajaBanco {
            get {
                return ResourceManager.GetString("TERCERO_ErrorPredeterminadosCajaBanco", resourceCulture);
            }
        }

        public static string TERCERO_ErrorPredeterminadosMedioDePago {
            get {
                return ResourceManager.GetString("TERCERO_ErrorPredeterminadosMedioDePago", resourceCulture);
            }
        }

        public static string TERCERO_ErrorBuscando {
            get {
                return ResourceManager.GetString("TERCERO_ErrorBuscando", resourceCulture);
            }
        }

        public static string TERCERO_DireccionRequiereunValor {
            get {
                return ResourceManager.GetString("TERCERO_DireccionRequiereunValor", resourceCulture);
            }
        }

        public static string TERCERO_DireccionYaExiste {
            get {
                return ResourceManager.GetString("TERCERO_DireccionYaExiste", resourceCulture);
            }
        }

        public static string TERCERO_PodriasAsociarUnTelefonoParaLaDireccion {
            get {
                return ResourceManager.GetString("TERCERO_PodriasAsociarUnTelefonoParaLaDireccion", resourceCulture);
            }
        }

        public static string TERCERO_PodriasNombrarLaDireccion {
            get {
                return ResourceManager.GetString("TERCERO_PodriasNombrarLaDireccion", resourceCulture);
            }
        }

        public static string TERCERO_NoSeHaDefinidoElTerceroDelSistema {
            get {
                return ResourceManager.GetString("TERCERO_NoSeHaDefinidoElTerceroDelSistema", resourceCulture);
            }
        }

        public static string TERCERO_RegimenRequeridoParaResponsableIVA {
            get {
                return ResourceManager.GetString("TERCERO_RegimenRequeridoParaResponsableIVA", resourceCulture);
            }
        }

        public static string TERCERO_OtraDireccionEnUso {
            get {
                return ResourceManager.GetString("TERCERO_OtraDireccionEnUso", resourceCulture);
            }
        }

        public static string TERCERO_OtraDireccionRequiereTercero {
            get {
                return ResourceManager.GetString("TERCERO_OtraDireccionRequiereTercero", resourceCulture);
            }
        }

        public static string TERCERO_OtraDireccionNoExiste {
            get {
                return ResourceManager.GetString("TERCERO_OtraDireccionNoExiste", resourceCulture);
            }
        }

        public static string TERCERO_OtraDireccionNoPertenece {
            get {
                return ResourceManager.GetString("TERCERO_OtraDireccionNoPertenece", resourceCulture);
            }
        }

        public static string TERCERO_SinListaPreciosCompra {
            get {
                return ResourceManager.GetString("TERCERO_SinListaPreciosCompra", resourceCulture);
            }
        }

        public static string TERCERO_SinConceptoTransCompra {
            get {
                return ResourceManager.GetString("TERCERO_SinConceptoTransCompra", resourceCulture);
            }
        }

        public static string TERCERO_SucursalInactivaPorSucursalPrincipal {
            get {
                return ResourceManager.GetString("TERCERO_SucursalInactivaPorSucursalPrincipal", resourceCulture);
            }
        }

        public static string TERCERO_ContactoSinEmail {
            get {
                return ResourceManager.GetString("TERCERO_ContactoSinEmail", resourceCulture);
            }
        }

        public static string TERCERO_ContactoSinDireccion {
            get {
                return ResourceManager.GetString("TERCERO_ContactoSinDireccion", resourceCulture);
            }
        }

        public static string TERCERO_ContactoSinTelefonoFijo {
            get {
                return ResourceManager.GetString("TERCERO_ContactoSinTelefonoFijo", resourceCulture);
            }
        }

        public static string TERCERO_ContactoSinTelefonoMovil {
            get {
                return ResourceManager.GetString("TERCERO_ContactoSinTelefonoMovil", resourceCulture);
            }
        }

        public static string TERCERO_ContactoSinObservaciones {
            get {
                return ResourceManager.GetString("TERCERO_ContactoSinObservaciones", resourceCulture);
            }
        }

        public static string TERCERO_ContactoSinTerceroAsociado {
            get {
                return ResourceManager.GetString("TERCERO_ContactoSinTerceroAsociado", resourceCulture);
            }
        }

        public static string TERCERO_LoginNoTieneTerceroAsociado {
            get {
                return ResourceManager.GetString("TERCERO_LoginNoTieneTerceroAsociado", resourceCulture);
            }
        }

        public static string TERCERO_TerceroDelContactoNoExiste {
            get {
                return ResourceManager.GetString("TERCERO_TerceroDelContactoNoExiste", resourceCulture);
            }
        }

        public static string TERCERO_AliasSucursalYaExiste {
            get {
                return ResourceManager.GetString("TERCERO_AliasSucursalYaExiste", resourceCulture);
            }
        }

        public static string TERCERO_ContratoYaExiste {
            get {
                return ResourceManager.GetString("TERCERO_ContratoYaExiste", resourceCulture);
            }
        }

        public static string TERCERO_ZonaPostalNoValida {
            get {
                return ResourceManager.GetString("TERCERO_ZonaPostalNoValida", resourceCulture);
            }
        }

        public static string TERCERO_ZonaPostalSugerida {
            get {
                return ResourceManager.GetString("TERCERO_ZonaPostalSugerida", resourceCulture);
            }
        }

        public static string TERCERO_InactivoNoPermiteGenerarDocumentos {
            get {
                return ResourceManager.GetString("TERCERO_InactivoNoPermiteGenerarDocumentos", resourceCulture);
            }
        }

        public static string TERCERO_RazonActivarInactivarRequerida {
            get {
                return ResourceManager.GetString("TERCERO_RazonActivarInactivarRequerida", resourceCulture);
            }
        }

        public static string TERCERO_SinGuardar {
            get {
                return ResourceManager.GetString("TERCERO_SinGuardar", resourceCulture);
            }
        }

        public static string TERCERO_SinResponsabilidadIVA {
            get {
                return ResourceManager.GetString("TERCERO_SinResponsabilidadIVA", resourceCulture);
            }
        }

        public static string TERCERO_SinSector {
            get {
                return ResourceManager.GetString("TERCERO_SinSector", resourceCulture);
            }
        }

        public static string TERCERO_YaExiste {
            get {
                return ResourceManager.GetString("TERCERO_YaExiste", resourceCulture);
            }
        }

        public static string TERCEROS_ElTerceroNoEsVendedor {
            get {
                return ResourceManager.GetString("TERCEROS_ElTerceroNoEsVendedor", resourceCulture);
            }
        }

        public static string TESORERIA_CajaBancoRequerida {
            get {
                return ResourceManager.GetString("TESORERIA_CajaBancoRequerida", resourceCulture);
            }
        }

        public static string TESORERIA_MedioPagoRequerido {
            get {
                return ResourceManager.GetString("TESORERIA_MedioPagoRequerido", resourceCulture);
            }
        }

        public static string TESORERIA_MonedaNoEspecificada {
            get {
                return ResourceManager.GetString("TESORERIA_MonedaNoEspecificada", resourceCulture);
            }
        }

        public static string TESORERIA_EstacionDetrabajoSinCaja {
            get {
                return ResourceManager.GetString("TESORERIA_EstacionDetrabajoSinCaja", resourceCulture);
            }
        }

        public static string TESORERIA_FaltaIdDelCorteX {
            get {
                return ResourceManager.GetString("TESORERIA_FaltaIdDelCorteX", resourceCulture);
            }
        }

        public static string TESORERIA_NoSePuedeAplicarValor_MayorQueDisponible {
            get {
                return ResourceManager.GetString("TESORERIA_NoSePuedeAplicarValor_MayorQueDisponible", resourceCulture);
            }
        }

        public static string TESORERIA_DocumentoNoGenerado {
            get {
                return ResourceManager.GetString("TESORERIA_DocumentoNoGenerado", resourceCulture);
            }
        }

        public static string TESORERIA_DocumentoDescuadrado {
            get {
                return ResourceManager.GetString("TESORERIA_DocumentoDescuadrado", resourceCulture);
            }
        }

        public static string TESORERIA_NoSePudoGuardarMovimientoDeCaja {
            get {
                return ResourceManager.GetString("TESORERIA_NoSePudoGuardarMovimientoDeCaja", resourceCulture);
            }
        }

        public static string TESORERIA_DocumentoYaFueRecaudado {
            get {
                return ResourceManager.GetString("TESORERIA_DocumentoYaFueRecaudado", resourceCulture);
            }
        }

        public static string TESORERIA_CajNoAdminteValoresNegativos {
            get {
                return ResourceManager.GetString("TESORERIA_CajNoAdminteValoresNegativos", resourceCulture);
            }
        }

        public static string TESORERIA_NoSePuedeGuardarMovCajaCero {
            get {
                return ResourceManager.GetString("TESORERIA_NoSePuedeGuardarMovCajaCero", resourceCulture);
            }
        }

        public static string TESORERIA_NoSePudoGuardarCruceCuentas {
            get {
                return ResourceManager.GetString("TESORERIA_NoSePudoGuardarCruceCuentas", resourceCulture);
            }
        }

        public static string TESORERIA_RevisarDetalleCaja {
            get {
                return ResourceManager.GetString("TESORERIA_RevisarDetalleCaja", resourceCulture);
            }
        }

        public static string TESORERIA_SinPermisoCruceCuentas {
            get {
                return ResourceManager.GetString("TESORERIA_SinPermisoCruceCuentas", resourceCulture);
            }
        }

        public static string TESORERIA_CruceDeCuentasSinDocumento {
            get {
                return ResourceManager.GetString("TESORERIA_CruceDeCuentasSinDocumento", resourceCulture);
            }
        }

        public static string TESORERIA_TransContadoRequiereAsignarCaja {
            get {
                return ResourceManager.GetString("TESORERIA_TransContadoRequiereAsignarCaja", resourceCulture);
            }
        }

        public static string TESORERIA_ErrorAlDistribuirValorItems {
            get {
                return ResourceManager.GetString("TESORERIA_ErrorAlDistribuirValorItems", resourceCulture);
            }
        }

        public static string TESORERIA_CorteXCerrado {
            get {
                return ResourceManager.GetString("TESORERIA_CorteXCerrado", resourceCulture);
            }
        }

        public static string TESORERIA_CorteXTieneDocsAbiertos {
            get {
                return ResourceManager.GetString("TESORERIA_CorteXTieneDocsAbiertos", resourceCulture);
            }
        }

        public static string TESORERIA_CajaSinMovimientoParaCorte {
            get {
                return ResourceManager.GetString("TESORERIA_CajaSinMovimientoParaCorte", resourceCulture);
            }
        }

        public static string TESORERIA_ErrorEnDetalle {
            get {
                return ResourceManager.GetString("TESORERIA_ErrorEnDetalle", resourceCulture);
            }
        }

        public static string TESORERIA_TipoItemRequeridoGastosInteres {
            get {
                return ResourceManager.GetString("TESORERIA_TipoItemRequeridoGastosInteres", resourceCulture);
            }
        }

        public static string TESORERIA_TipoItemRequeridoDescuentos {
            get {
                return ResourceManager.GetString("TESORERIA_TipoItemRequeridoDescuentos", resourceCulture);
            }
        }

        public static string TESORERIA_ItemGastosCobranzaCuentaCorrienteSinConfigurar {
            get {
                return ResourceManager.GetString("TESORERIA_ItemGastosCobranzaCuentaCorrienteSinConfigurar", resourceCulture);
            }
        }

        public static string TESORERIA_ItemDescuentosCuentaCorrienteSinConfigurar {
            get {
                return ResourceManager.GetString("TESORERIA_ItemDescuentosCuentaCorrienteSinConfigurar", resourceCulture);
            }
        }

        public static string TESORERIA_ItemInteresMoraCuentaCorrienteSinConfigurar {
            get {
                return ResourceManager.GetString("TESORERIA_ItemInteresMoraCuentaCorrienteSinConfigurar", resourceCulture);
            }
        }
    }
}
