namespace EvvaRex.Recursos.Lenguaje {
    public partial class Errores {

        public static string COMPRAS_NitProveedorNoEsElEsperado {
            get {
                return ResourceManager.GetString("COMPRAS_NitProveedorNoEsElEsperado", resourceCulture);
            }
        }
        
        public static string COMPRAS_NoCoincideUUIDAceptadoDian {
            get {
                return ResourceManager.GetString("COMPRAS_NoCoincideUUIDAceptadoDian", resourceCulture);
            }
        }
        
        public static string COMPRAS_NoIndicasteSiElItemEsInventariable {
            get {
                return ResourceManager.GetString("COMPRAS_NoIndicasteSiElItemEsInventariable", resourceCulture);
            }
        }
        
        public static string COMPRAS_NoPuedoGenerarPlantillaImportarExcel {
            get {
                return ResourceManager.GetString("COMPRAS_NoPuedoGenerarPlantillaImportarExcel", resourceCulture);
            }
        }
        
        public static string COMPRAS_NoSeEncontroItemEquivalente {
            get {
                return ResourceManager.GetString("COMPRAS_NoSeEncontroItemEquivalente", resourceCulture);
            }
        }
        
        public static string COMPRAS_NoSeEncontroItemEquivalenteExacto {
            get {
                return ResourceManager.GetString("COMPRAS_NoSeEncontroItemEquivalenteExacto", resourceCulture);
            }
        }
        
        public static string COMPRAS_NoSePuedeImportarConErrores {
            get {
                return ResourceManager.GetString("COMPRAS_NoSePuedeImportarConErrores", resourceCulture);
            }
        }
        
        public static string COMPRAS_SeCrearaEtiqueta {
            get {
                return ResourceManager.GetString("COMPRAS_SeCrearaEtiqueta", resourceCulture);
            }
        }
        
        public static string COMPRAVENTAGANADO_ConfiguracionIncompleta {
            get {
                return ResourceManager.GetString("COMPRAVENTAGANADO_ConfiguracionIncompleta", resourceCulture);
            }
        }
        
        public static string COMPRAVENTAGANADO_DatosComisionIncorrectos {
            get {
                return ResourceManager.GetString("COMPRAVENTAGANADO_DatosComisionIncorrectos", resourceCulture);
            }
        }
        
        public static string COMPRAVENTAGANADO_DatosFleteIncorrectos {
            get {
                return ResourceManager.GetString("COMPRAVENTAGANADO_DatosFleteIncorrectos", resourceCulture);
            }
        }
        
        public static string COMPRAVENTAGANADO_NoHayEtiquetaCompraventaConfigurada {
            get {
                return ResourceManager.GetString("COMPRAVENTAGANADO_NoHayEtiquetaCompraventaConfigurada", resourceCulture);
            }
        }
        
        public static string COMPRAVENTAGANADO_NoHayEtiquetaOtrosCostosGastosConfigurada {
            get {
                return ResourceManager.GetString("COMPRAVENTAGANADO_NoHayEtiquetaOtrosCostosGastosConfigurada", resourceCulture);
            }
        }
        
        public static string COMPRAVENTAGANADO_NoHayItemsDelTipoGanado {
            get {
                return ResourceManager.GetString("COMPRAVENTAGANADO_NoHayItemsDelTipoGanado", resourceCulture);
            }
        }
        
        public static string COMPRAVENTAGANADO_NoHayUnItemPredeterminadoParaComision {
            get {
                return ResourceManager.GetString("COMPRAVENTAGANADO_NoHayUnItemPredeterminadoParaComision", resourceCulture);
            }
        }
        
        public static string COMPRAVENTAGANADO_NoHayUnItemPredeterminadoParaCompraventa {
            get {
                return ResourceManager.GetString("COMPRAVENTAGANADO_NoHayUnItemPredeterminadoParaCompraventa", resourceCulture);
            }
        }
        
        public static string COMPRAVENTAGANADO_NoHayUnItemPredeterminadoParaFlete {
            get {
                return ResourceManager.GetString("COMPRAVENTAGANADO_NoHayUnItemPredeterminadoParaFlete", resourceCulture);
            }
        }
        
        public static string COMPRAVENTAGANADO_TipoTransaccionNoValido {
            get {
                return ResourceManager.GetString("COMPRAVENTAGANADO_TipoTransaccionNoValido", resourceCulture);
            }
        }
        
        public static string CONCEPTOTRANS_TipoNoPermitido {
            get {
                return ResourceManager.GetString("CONCEPTOTRANS_TipoNoPermitido", resourceCulture);
            }
        }
        
        public static string CONFIGURACION_FaltaListaPreciosVentaPredeterminada {
            get {
                return ResourceManager.GetString("CONFIGURACION_FaltaListaPreciosVentaPredeterminada", resourceCulture);
            }
        }
        
        public static string ConsulteAdministrador {
            get {
                return ResourceManager.GetString("ConsulteAdministrador", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_AnularLoteConfirmadoNoPermitido {
            get {
                return ResourceManager.GetString("CONTABILIDAD_AnularLoteConfirmadoNoPermitido", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_CompraNoClasificadaAdecuadamente {
            get {
                return ResourceManager.GetString("CONTABILIDAD_CompraNoClasificadaAdecuadamente", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_ContabilizarInventarioRequiereInvPermanente {
            get {
                return ResourceManager.GetString("CONTABILIDAD_ContabilizarInventarioRequiereInvPermanente", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_DocumentoDescuadrado {
            get {
                return ResourceManager.GetString("CONTABILIDAD_DocumentoDescuadrado", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_DocumentoSinComprobanteAsociado {
            get {
                return ResourceManager.GetString("CONTABILIDAD_DocumentoSinComprobanteAsociado", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_DocumentoYaContabilizado {
            get {
                return ResourceManager.GetString("CONTABILIDAD_DocumentoYaContabilizado", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_DriverNoConfigurado {
            get {
                return ResourceManager.GetString("CONTABILIDAD_DriverNoConfigurado", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_DriverNoEncontradoEnLibreria {
            get {
                return ResourceManager.GetString("CONTABILIDAD_DriverNoEncontradoEnLibreria", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_ErrorAlContabilizarAjusteAlPesoPorTRM {
            get {
                return ResourceManager.GetString("CONTABILIDAD_ErrorAlContabilizarAjusteAlPesoPorTRM", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_ErrorImposibleCalcularSubtotalNuestraCulpa {
            get {
                return ResourceManager.GetString("CONTABILIDAD_ErrorImposibleCalcularSubtotalNuestraCulpa", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_InterfazDocumentoExcedeMaxRecords {
            get {
                return ResourceManager.GetString("CONTABILIDAD_InterfazDocumentoExcedeMaxRecords", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_ItemAjusteAlPesoNoAsignado {
            get {
                return ResourceManager.GetString("CONTABILIDAD_ItemAjusteAlPesoNoAsignado", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_ItemAjusteAlPesoNoDefinido {
            get {
                return ResourceManager.GetString("CONTABILIDAD_ItemAjusteAlPesoNoDefinido", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_ItemInventarioSinMarcaInventario {
            get {
                return ResourceManager.GetString("CONTABILIDAD_ItemInventarioSinMarcaInventario", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_LibreriaImplementacionContableNoEncontrada {
            get {
                return ResourceManager.GetString("CONTABILIDAD_LibreriaImplementacionContableNoEncontrada", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_MaterialesSoloProduccion {
            get {
                return ResourceManager.GetString("CONTABILIDAD_MaterialesSoloProduccion", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_ModuloContableNoImplementadoEnClase {
            get {
                return ResourceManager.GetString("CONTABILIDAD_ModuloContableNoImplementadoEnClase", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_ModuloVentasNoProcesaDeducciones {
            get {
                return ResourceManager.GetString("CONTABILIDAD_ModuloVentasNoProcesaDeducciones", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_ModuloVentasNoPuedeProcesarAnticipos {
            get {
                return ResourceManager.GetString("CONTABILIDAD_ModuloVentasNoPuedeProcesarAnticipos", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_NoHayDocumentosQueCOntabilizar {
            get {
                return ResourceManager.GetString("CONTABILIDAD_NoHayDocumentosQueCOntabilizar", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_NoSePudoAsentarRegistroContable {
            get {
                return ResourceManager.GetString("CONTABILIDAD_NoSePudoAsentarRegistroContable", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_NoSePudoGuardarRegistroContable {
            get {
                return ResourceManager.GetString("CONTABILIDAD_NoSePudoGuardarRegistroContable", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_NoTienePermisosParaContabilizar {
            get {
                return ResourceManager.GetString("CONTABILIDAD_NoTienePermisosParaContabilizar", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_SeguridadSinPermisoParaContabilizar {
            get {
                return ResourceManager.GetString("CONTABILIDAD_SeguridadSinPermisoParaContabilizar", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_SinCuenta {
            get {
                return ResourceManager.GetString("CONTABILIDAD_SinCuenta", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_SinImplementar {
            get {
                return ResourceManager.GetString("CONTABILIDAD_SinImplementar", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_SinImplementarCausacion {
            get {
                return ResourceManager.GetString("CONTABILIDAD_SinImplementarCausacion", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_SinImplementarTipoRegistroContableParaElModulo {
            get {
                return ResourceManager.GetString("CONTABILIDAD_SinImplementarTipoRegistroContableParaElModulo", resourceCulture);
            }
        }
        
        public static string CONTACTOS_SinNombre {
            get {
                return ResourceManager.GetString("CONTACTOS_SinNombre", resourceCulture);
            }
        }
        
        public static string CONTEXTO_NoSuministrado {
            get {
                return ResourceManager.GetString("CONTEXTO_NoSuministrado", resourceCulture);
            }
        }
        
        public static string CONTROLDEACCESO_SinFechaSalida {
            get {
                return ResourceManager.GetString("CONTROLDEACCESO_SinFechaSalida", resourceCulture);
            }
        }
        
        public static string CONTROLDEACCESO_SinTurno {
            get {
                return ResourceManager.GetString("CONTROLDEACCESO_SinTurno", resourceCulture);
            }
        }
        
        public static string CUENTACORRIENTE_CuotaNoExiste {
            get {
                return ResourceManager.GetString("CUENTACORRIENTE_CuotaNoExiste", resourceCulture);
            }
        }
        
        public static string CUENTACORRIENTE_ValorCuotasAdicionalesAplicado {
            get {
                return ResourceManager.GetString("CUENTACORRIENTE_ValorCuotasAdicionalesAplicado", resourceCulture);
            }
        }
        
        public static string CUENTACORRIENTE_ValorCuotasAdicionalesPorAplicar {
            get {
                return ResourceManager.GetString("CUENTACORRIENTE_ValorCuotasAdicionalesPorAplicar", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_CantidadDeClientesNoValida {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_CantidadDeClientesNoValida", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_CatalogoArchivosLocalRequerido {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_CatalogoArchivosLocalRequerido", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_CatalogoArchivosRemotoRequerido {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_CatalogoArchivosRemotoRequerido", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_CatalogoLocalRequerido {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_CatalogoLocalRequerido", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_CatalogoRequerido {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_CatalogoRequerido", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_ClavesDebenSer16Dígitos {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_ClavesDebenSer16Dígitos", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_CryptTokenRequerido {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_CryptTokenRequerido", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_FechaLimiteMantenimiento {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_FechaLimiteMantenimiento", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_IdentificacionRequerida {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_IdentificacionRequerida", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_IdentificacionUnica {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_IdentificacionUnica", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_LocalAppServicesFolderNoEsValido {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_LocalAppServicesFolderNoEsValido", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_LocalServerRequerido {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_LocalServerRequerido", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_NombreDeEstacionEsNecesario {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_NombreDeEstacionEsNecesario", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_NombreRequerido {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_NombreRequerido", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_NombreTipoPaqueteRequerido {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_NombreTipoPaqueteRequerido", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_PaquetesAsociados {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_PaquetesAsociados", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_RemoteServerRequerido {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_RemoteServerRequerido", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_TokenDeEstacionEsNecesario {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_TokenDeEstacionEsNecesario", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_TokenRequerido {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_TokenRequerido", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_UrlAppServicesLocalRequerida {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_UrlAppServicesLocalRequerida", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_UrlNoEsValida {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_UrlNoEsValida", resourceCulture);
            }
        }
        
        public static string DeleteNotAllowed {
            get {
                return ResourceManager.GetString("DeleteNotAllowed", resourceCulture);
            }
        }
        
        public static string DeleteNotAllowedTipoContratoTieneDetalle {
            get {
                return ResourceManager.GetString("DeleteNotAllowedTipoContratoTieneDetalle", resourceCulture);
            }
        }
        
        public static string DEMANDA_NoPudeGenerarAnticipo {
            get {
                return ResourceManager.GetString("DEMANDA_NoPudeGenerarAnticipo", resourceCulture);
            }
        }
        
        public static string DESPACHOS_EstadoNoPermiteDespachos {
            get {
                return ResourceManager.GetString("DESPACHOS_EstadoNoPermiteDespachos", resourceCulture);
            }
        }
        
        public static string DESPACHOS_NoSePudoEmpacar {
            get {
                return ResourceManager.GetString("DESPACHOS_NoSePudoEmpacar", resourceCulture);
            }
        }
        
        public static string DESPACHOS_NoSePuedeDespachar {
            get {
                return ResourceManager.GetString("DESPACHOS_NoSePuedeDespachar", resourceCulture);
            }
        }
        
        public static string DESPACHOS_NoSePuedeEliminarElEmbalaje {
            get {
                return ResourceManager.GetString("DESPACHOS_NoSePuedeEliminarElEmbalaje", resourceCulture);
            }
        }
        
        public static string DESPACHOS_PedidoNoEspecificado {
            get {
                return ResourceManager.GetString("DESPACHOS_PedidoNoEspecificado", resourceCulture);
            }
        }
        
        public static string DESPACHOS_PedidoSinEstado {
            get {
                return ResourceManager.GetString("DESPACHOS_PedidoSinEstado", resourceCulture);
            }
        }
        
        public static string DESPACHOS_SoloSePuedeActualizarRemision {
            get {
                return ResourceManager.GetString("DESPACHOS_SoloSePuedeActualizarRemision", resourceCulture);
            }
        }
        
        public static string DESPACHOS_TipoEmbalajeMalClasificado {
            get {
                return ResourceManager.GetString("DESPACHOS_TipoEmbalajeMalClasificado", resourceCulture);
            }
        }
        
        public static string DESPACHOS_YaSeAplicoElPedidoAOtroDocumento {
            get {
                return ResourceManager.GetString("DESPACHOS_YaSeAplicoElPedidoAOtroDocumento", resourceCulture);
            }
        }
        
        public static string DETALLEDOCUMENTO_CantidadNoPuedeSerCero {
            get {
                return ResourceManager.GetString("DETALLEDOCUMENTO_CantidadNoPuedeSerCero", resourceCulture);
            }
        }
        
        public static string DETALLEDOCUMENTO_CantidadUM2NoPuedeSerCero {
            get {
                return ResourceManager.GetString("DETALLEDOCUMENTO_CantidadUM2NoPuedeSerCero", resourceCulture);
            }
        }
        
        public static string DETALLEDOCUMENTO_ElPrecioNoPuedeSerCero {
            get {
                return ResourceManager.GetString("DETALLEDOCUMENTO_ElPrecioNoPuedeSerCero", resourceCulture);
            }
        }
        
        public static string DETALLEDOCUMENTO_SinItem {
            get {
                return ResourceManager.GetString("DETALLEDOCUMENTO_SinItem", resourceCulture);
            }
        }
        
        public static string DocsModuloSInAsignarIdDoc {
            get {
                return ResourceManager.GetString("DocsModuloSInAsignarIdDoc", resourceCulture);
            }
        }
        
        public static string DocsSinPermisoConsecutivo {
            get {
                return ResourceManager.GetString("DocsSinPermisoConsecutivo", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_AcopioConRemisionesLiquidaciones {
            get {
                return ResourceManager.GetString("DOCUMENTO_AcopioConRemisionesLiquidaciones", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ActivosFijosRelacionados {
            get {
                return ResourceManager.GetString("DOCUMENTO_ActivosFijosRelacionados", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_AfectadoPorOtrosDocumentos {
            get {
                return ResourceManager.GetString("DOCUMENTO_AfectadoPorOtrosDocumentos", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Anulado {
            get {
                return ResourceManager.GetString("DOCUMENTO_Anulado", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_AnularConVinvulante {
            get {
                return ResourceManager.GetString("DOCUMENTO_AnularConVinvulante", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_AnularRequiereDescripcion {
            get {
                return ResourceManager.GetString("DOCUMENTO_AnularRequiereDescripcion", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_AnularSinImagenDocumento {
            get {
                return ResourceManager.GetString("DOCUMENTO_AnularSinImagenDocumento", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ArgumentosItemNoValido {
            get {
                return ResourceManager.GetString("DOCUMENTO_ArgumentosItemNoValido", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_AsociadoAUnModulo {
            get {
                return ResourceManager.GetString("DOCUMENTO_AsociadoAUnModulo", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_BloqueadoNoModificaciones {
            get {
                return ResourceManager.GetString("DOCUMENTO_BloqueadoNoModificaciones", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_BodegaDestinoRequerida {
            get {
                return ResourceManager.GetString("DOCUMENTO_BodegaDestinoRequerida", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_BodegaRequerida {
            get {
                return ResourceManager.GetString("DOCUMENTO_BodegaRequerida", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_CajaConInconsistencias {
            get {
                return ResourceManager.GetString("DOCUMENTO_CajaConInconsistencias", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_CodigoRequerido {
            get {
                return ResourceManager.GetString("DOCUMENTO_CodigoRequerido", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ComprobanteYaExiste {
            get {
                return ResourceManager.GetString("DOCUMENTO_ComprobanteYaExiste", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ConceptoTransaccionalDetalleNoValido {
            get {
                return ResourceManager.GetString("DOCUMENTO_ConceptoTransaccionalDetalleNoValido", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Confirmando {
            get {
                return ResourceManager.GetString("DOCUMENTO_Confirmando", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ConsecutivoActualErroneo {
            get {
                return ResourceManager.GetString("DOCUMENTO_ConsecutivoActualErroneo", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ConsecutivoFinal {
            get {
                return ResourceManager.GetString("DOCUMENTO_ConsecutivoFinal", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ConsecutivoInicial {
            get {
                return ResourceManager.GetString("DOCUMENTO_ConsecutivoInicial", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_CredencialesRequeridas {
            get {
                return ResourceManager.GetString("DOCUMENTO_CredencialesRequeridas", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_CxP_NoSePudoCausar {
            get {
                return ResourceManager.GetString("DOCUMENTO_CxP_NoSePudoCausar", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DescripcionComprobanteRequerida {
            get {
                return ResourceManager.GetString("DOCUMENTO_DescripcionComprobanteRequerida", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DetalleRequiereIdMovInventario {
            get {
                return ResourceManager.GetString("DOCUMENTO_DetalleRequiereIdMovInventario", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DevolucionItemSinMovimiento {
            get {
                return ResourceManager.GetString("DOCUMENTO_DevolucionItemSinMovimiento", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DevolucionSinItemNota {
            get {
                return ResourceManager.GetString("DOCUMENTO_DevolucionSinItemNota", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DocReferenciaDetalle {
            get {
                return ResourceManager.GetString("DOCUMENTO_DocReferenciaDetalle", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DocReferenciaRequeridoCompras {
            get {
                return ResourceManager.GetString("DOCUMENTO_DocReferenciaRequeridoCompras", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DocReferenciaYaExiste {
            get {
                return ResourceManager.GetString("DOCUMENTO_DocReferenciaYaExiste", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DocumentoBaseNotaNoPerteneceAlTercero {
            get {
                return ResourceManager.GetString("DOCUMENTO_DocumentoBaseNotaNoPerteneceAlTercero", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DocumentoBaseNotaRequerido {
            get {
                return ResourceManager.GetString("DOCUMENTO_DocumentoBaseNotaRequerido", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DocumentoNoExiste {
            get {
                return ResourceManager.GetString("DOCUMENTO_DocumentoNoExiste", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DocumentoNoPuedeSerNull {
            get {
                return ResourceManager.GetString("DOCUMENTO_DocumentoNoPuedeSerNull", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DocumentoSinConceptoTransaccion {
            get {
                return ResourceManager.GetString("DOCUMENTO_DocumentoSinConceptoTransaccion", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DocumentoSinEspecificar {
            get {
                return ResourceManager.GetString("DOCUMENTO_DocumentoSinEspecificar", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DummieNoDefinido {
            get {
                return ResourceManager.GetString("DOCUMENTO_DummieNoDefinido", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ElItemNoFueIncluidoEnDocumentoBase {
            get {
                return ResourceManager.GetString("DOCUMENTO_ElItemNoFueIncluidoEnDocumentoBase", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_EngineModeNoSoportaGuardado {
            get {
                return ResourceManager.GetString("DOCUMENTO_EngineModeNoSoportaGuardado", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ErroAlAnular {
            get {
                return ResourceManager.GetString("DOCUMENTO_ErroAlAnular", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ErrorAgregandoRetencion {
            get {
                return ResourceManager.GetString("DOCUMENTO_ErrorAgregandoRetencion", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ErrorAlConfirmar {
            get {
                return ResourceManager.GetString("DOCUMENTO_ErrorAlConfirmar", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ErrorAlGuardarDetale {
            get {
                return ResourceManager.GetString("DOCUMENTO_ErrorAlGuardarDetale", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ErrorGuardandoConfirmando {
            get {
                return ResourceManager.GetString("DOCUMENTO_ErrorGuardandoConfirmando", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ErrorItemNoEsDelTipoRetencion {
            get {
                return ResourceManager.GetString("DOCUMENTO_ErrorItemNoEsDelTipoRetencion", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_FaltaConceptoTransaccional {
            get {
                return ResourceManager.GetString("DOCUMENTO_FaltaConceptoTransaccional", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_HabilitadoParaContabilizarSinComprobante {
            get {
                return ResourceManager.GetString("DOCUMENTO_HabilitadoParaContabilizarSinComprobante", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_IncluidoEnCorteX {
            get {
                return ResourceManager.GetString("DOCUMENTO_IncluidoEnCorteX", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Inconsitencias {
            get {
                return ResourceManager.GetString("DOCUMENTO_Inconsitencias", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ItemArgsSinValidar {
            get {
                return ResourceManager.GetString("DOCUMENTO_ItemArgsSinValidar", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ItemArgsValideloAntes {
            get {
                return ResourceManager.GetString("DOCUMENTO_ItemArgsValideloAntes", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ItemNoEsDeProduccion {
            get {
                return ResourceManager.GetString("DOCUMENTO_ItemNoEsDeProduccion", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ItemNoEspecificadoEnAddItemArgs {
            get {
                return ResourceManager.GetString("DOCUMENTO_ItemNoEspecificadoEnAddItemArgs", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ItemNotaPorAplicarDevComprasNoConfigurado {
            get {
                return ResourceManager.GetString("DOCUMENTO_ItemNotaPorAplicarDevComprasNoConfigurado", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ItemNotaPorAplicarDevVentasNoConfigurado {
            get {
                return ResourceManager.GetString("DOCUMENTO_ItemNotaPorAplicarDevVentasNoConfigurado", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ItemSinPrecio {
            get {
                return ResourceManager.GetString("DOCUMENTO_ItemSinPrecio", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_LaListaDePreciosRequerida {
            get {
                return ResourceManager.GetString("DOCUMENTO_LaListaDePreciosRequerida", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_LaResolucionIndicadaNoEsValida {
            get {
                return ResourceManager.GetString("DOCUMENTO_LaResolucionIndicadaNoEsValida", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_LotesRelacionadosConSalidas {
            get {
                return ResourceManager.GetString("DOCUMENTO_LotesRelacionadosConSalidas", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ModuloSinDocumentoAsignado {
            get {
                return ResourceManager.GetString("DOCUMENTO_ModuloSinDocumentoAsignado", resourceCulture);
            }
        }
    }
}
