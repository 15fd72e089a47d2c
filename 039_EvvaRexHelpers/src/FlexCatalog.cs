/*
 * Keeps a fixed set of setting names in a process-wide concurrent dictionary and answers whether a
 * given string is one of them. The static constructor fills the dictionary once, before any caller
 * can reach IsFlex, and nothing in the class writes to it afterwards, so every later call is a
 * read against the same fully built set. Each entry stores its name as both key and value, and
 * IsFlex consults only the keys, using the dictionary's default ordinal, case-sensitive string
 * comparison. A caller therefore gets true only for a string that matches a listed name character
 * for character.
 */
using System.Collections.Concurrent;

namespace EvvaRex.Helpers
{
    /// <summary>
    /// Being static, the class cannot be instantiated; all of its state lives in the single static
    /// dictionary below, shared by every caller in the process, so there is no per-caller copy that
    /// could drift out of step with another.
    /// </summary>
    public static class FlexCatalog
    {
        /// <summary>
        /// Built with the default constructor, so keys are compared with the default string
        /// equality, which is ordinal and case-sensitive: "ModoEvvaRex" is found but "modoevvarex"
        /// is not. The field initializer runs before the static constructor body, which is why the
        /// constructor can write into it straight away. Readonly only fixes the reference; the
        /// contents stay writable, and within this class only the static constructor writes them.
        /// </summary>
        private readonly static ConcurrentDictionary<string, string> FlexCatalogItems = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// The runtime runs this constructor exactly once, the first time the type is touched, and
        /// blocks other threads touching the type until it finishes, so no caller of IsFlex can
        /// observe a half-filled set. If anything here threw, the type would fail to initialize and
        /// every later use of FlexCatalog would raise a TypeInitializationException instead of
        /// returning false.
        /// </summary>
        static FlexCatalog()
        {
            // The indexer setter adds the key or, if it is already present, overwrites its value
            // without throwing. Writing the same name twice would therefore leave a single entry
            // rather than fail, unlike Add. Every assignment in this constructor stores a value
            // equal to its key, so the values carry no extra information for IsFlex.
            FlexCatalogItems["AesPrivateKey"] = "AesPrivateKey";
            FlexCatalogItems["AesPublicKey"] = "AesPublicKey";
            // These four names share the prefix "Aiu_" and differ only in what follows the
            // underscore. Lookup treats each as a separate whole key: "Aiu_A" returns true, while
            // "Aiu_" alone or "Aiu_a" returns false, since neither prefixes nor a different letter
            // case match.
            FlexCatalogItems["Aiu_A"] = "Aiu_A";
            FlexCatalogItems["Aiu_I"] = "Aiu_I";
            FlexCatalogItems["Aiu_IncluidoEnElPrecio"] = "Aiu_IncluidoEnElPrecio";
            FlexCatalogItems["Aiu_U"] = "Aiu_U";
            // Digits inside a name are plain characters in the key, so the exact text with its
            // digits must be supplied; "ArchivosMigradosFormato" without the digits returns false.
            FlexCatalogItems["ArchivosMigradosFormato2020"] = "ArchivosMigradosFormato2020";
            FlexCatalogItems["AreaBaseCalculoSSPP"] = "AreaBaseCalculoSSPP";
            // Underscores are part of the key and must appear exactly where stored. For example
            // "Bit_OP_ControlarInventario_x_OP" returns true, but "BitOPControlarInventarioxOP" or
            // "Bit_OP_ControlarInventario_X_OP" returns false, the latter because the ordinal
            // comparison sees "x" and "X" as different characters.
            FlexCatalogItems["Bit_OP_ControlarInventario_x_OP"] = "Bit_OP_ControlarInventario_x_OP";
            FlexCatalogItems["Bit_OP_ManoDeObraAcumulable"] = "Bit_OP_ManoDeObraAcumulable";
            FlexCatalogItems["Bit_OP_Trasladar_a_ProdTermAlCerrar"] = "Bit_OP_Trasladar_a_ProdTermAlCerrar";
            FlexCatalogItems["BitAbrirVentanaRegistroManualAlInicio"] = "BitAbrirVentanaRegistroManualAlInicio";
            FlexCatalogItems["BitActivarCuentaCorriente"] = "BitActivarCuentaCorriente";
            FlexCatalogItems["BitActualizarCostoEstandar"] = "BitActualizarCostoEstandar";
            FlexCatalogItems["BitAnalisisClasico"] = "BitAnalisisClasico";
            FlexCatalogItems["BitBusquedaEstrictaDeProductos"] = "BitBusquedaEstrictaDeProductos";
            FlexCatalogItems["BitCapturaAseguradora"] = "BitCapturaAseguradora";
            FlexCatalogItems["BitCapturarDistribucionCif"] = "BitCapturarDistribucionCif";
            FlexCatalogItems["BitCobroRecargosCheckOut"] = "BitCobroRecargosCheckOut";
            FlexCatalogItems["BitConfirmarTransferenciaCajaMensajeros"] = "BitConfirmarTransferenciaCajaMensajeros";
            // This name has a lowercase "c" right after "Bit", unlike most neighbouring names.
            // Because matching is ordinal, a caller passing "BitControlDeDemandaEstandar" gets
            // false; only the exact stored casing "BitcontrolDeDemandaEstandar" returns true.
            FlexCatalogItems["BitcontrolDeDemandaEstandar"] = "BitcontrolDeDemandaEstandar";
            FlexCatalogItems["BitEntidadSalud"] = "BitEntidadSalud";
            FlexCatalogItems["BitGenerarCodigosDeBarrasSeriales"] = "BitGenerarCodigosDeBarrasSeriales";
            FlexCatalogItems["BitHabilitarMerliDeskForTasks"] = "BitHabilitarMerliDeskForTasks";
            FlexCatalogItems["BitHabilitarPlanSepare"] = "BitHabilitarPlanSepare";
            FlexCatalogItems["BitHabilitarVeterinario"] = "BitHabilitarVeterinario";
            FlexCatalogItems["BitImprimirComanda"] = "BitImprimirComanda";
            FlexCatalogItems["BitImprimirComandaFoodChecker"] = "BitImprimirComandaFoodChecker";
            FlexCatalogItems["BitImprimirComprobanteRecaudo"] = "BitImprimirComprobanteRecaudo";
            FlexCatalogItems["BitImprimirPedido"] = "BitImprimirPedido";
            FlexCatalogItems["BitIncluirBotonCapturaGuiasAereas"] = "BitIncluirBotonCapturaGuiasAereas";
            FlexCatalogItems["BitIncluirBotonGuiasTransporte"] = "BitIncluirBotonGuiasTransporte";
            FlexCatalogItems["BitIncluirBotonPedidosEstandar"] = "BitIncluirBotonPedidosEstandar";
            FlexCatalogItems["BitIncluirBotonRemisionesEmbalaje"] = "BitIncluirBotonRemisionesEmbalaje";
            FlexCatalogItems["BitIncluirDomiciliosSepararFactura"] = "BitIncluirDomiciliosSepararFactura";
            FlexCatalogItems["BitInventarioPermanente"] = "BitInventarioPermanente";
            // Stored with a lowercase letter right after "Bit". As with every key here, IsFlex
            // returns true only for exactly this text, so capitalizing that letter yields false.
            FlexCatalogItems["BitliarAlMedio"] = "BitliarAlMedio";
            FlexCatalogItems["BitLlevarFinanciacionAlDiferido"] = "BitLlevarFinanciacionAlDiferido";
            FlexCatalogItems["BitLogisticaAcopio"] = "BitLogisticaAcopio";
            FlexCatalogItems["BitLogisticaDistribucion"] = "BitLogisticaDistribucion";
            FlexCatalogItems["BitLogisticaHotelHabilitada"] = "BitLogisticaHotelHabilitada";
            // This name is the start of the next one. ContainsKey compares whole keys, so each of
            // the pair is found on its own and neither match depends on the other; a shorter
            // fragment such as "BitMantenerAbierta" returns false.
            FlexCatalogItems["BitMantenerAbiertaVentanaRegistroManual"] = "BitMantenerAbiertaVentanaRegistroManual";
            FlexCatalogItems["BitMantenerAbiertaVentanaRegistroManualAlInicio"] = "BitMantenerAbiertaVentanaRegistroManualAlInicio";
            FlexCatalogItems["BitModoDepuracion"] = "BitModoDepuracion";
            FlexCatalogItems["BitModoSastrerias"] = "BitModoSastrerias";
            FlexCatalogItems["BitMostrarOdontograma"] = "BitMostrarOdontograma";
            FlexCatalogItems["BitMostrarVentanaDestino"] = "BitMostrarVentanaDestino";
            // Lookup runs through the string's hash code followed by an equality check, so where a
            // key sits in this list has no effect on the result or on lookup cost.
            FlexCatalogItems["BitNoArmarLios"] = "BitNoArmarLios";
            FlexCatalogItems["BitNoPreguntarSiArrastraEmbalaje"] = "BitNoPreguntarSiArrastraEmbalaje";
            // This key and "BitPostLocalGTR" further down differ in word order and in the case of
            // the final letters, so they are stored as two independent entries. A mixed form such
            // as "BitPostLocalGtr" matches neither and returns false.
            FlexCatalogItems["BitOnlyPostLocalGtr"] = "BitOnlyPostLocalGtr";
            FlexCatalogItems["BitOrdenarNombrePorApellido"] = "BitOrdenarNombrePorApellido";
            FlexCatalogItems["BitPermiteCierrePosteriores"] = "BitPermiteCierrePosteriores";
            FlexCatalogItems["BitPermitirDefinirPrecioAlCrearContrato"] = "BitPermitirDefinirPrecioAlCrearContrato";
            // This key and the one after it differ only by a trailing suffix; both are present,
            // and supplying the shorter one never matches the longer.
            FlexCatalogItems["BitPermitirDevolverCualquierItem"] = "BitPermitirDevolverCualquierItem";
            FlexCatalogItems["BitPermitirDevolverCualquierItemVentas"] = "BitPermitirDevolverCualquierItemVentas";
            FlexCatalogItems["BitPermitirSepararSinAnticipo"] = "BitPermitirSepararSinAnticipo";
            FlexCatalogItems["BitPostLocalGTR"] = "BitPostLocalGTR";
            FlexCatalogItems["BitRecalcularComisionesAutomatico"] = "BitRecalcularComisionesAutomatico";
            FlexCatalogItems["BitRentaActivos"] = "BitRentaActivos";
            FlexCatalogItems["BitSeguimientoGestorTiempoReal"] = "BitSeguimientoGestorTiempoReal";
            FlexCatalogItems["BitSepararFacturaDeRecaudo"] = "BitSepararFacturaDeRecaudo";
            FlexCatalogItems["BitSerializarAutomatico"] = "BitSerializarAutomatico";
            // Keys containing an underscore and those without one are separate, so
            // "BitSMS_Habilitar" returns true while "BitSMSHabilitar" returns false; the
            // neighbouring "BitSMSUsaGateway" shows both spellings of the shared "BitSMS" start
            // exist side by side.
            FlexCatalogItems["BitSMS_Habilitar"] = "BitSMS_Habilitar";
            FlexCatalogItems["BitSMSUsaGateway"] = "BitSMSUsaGateway";
            FlexCatalogItems["BitSugerirCambioPrecioCompras"] = "BitSugerirCambioPrecioCompras";
            FlexCatalogItems["BitSugerirUltimoCostoCompras"] = "BitSugerirUltimoCostoCompras";
            FlexCatalogItems["BitUsarHtmlParaImprimirHistoria"] = "BitUsarHtmlParaImprimirHistoria";
            FlexCatalogItems["BitUsarRutaEstandarImagenesProductos"] = "BitUsarRutaEstandarImagenesProductos";
            FlexCatalogItems["BitUsarVendedorAsociadoAlLogin"] = "BitUsarVendedorAsociadoAlLogin";
            FlexCatalogItems["BitUsuarioUnicoPorMesa"] = "BitUsuarioUnicoPorMesa";
            FlexCatalogItems["BitVerSoloHistoriasFirmadas"] = "BitVerSoloHistoriasFirmadas";
            FlexCatalogItems["BuscarTerceroEnServicioExterno"] = "BuscarTerceroEnServicioExterno";
            FlexCatalogItems["CambioPrecioBasadoEnListas"] = "CambioPrecioBasadoEnListas";
            FlexCatalogItems["CargarItemsCVGPorDefecto"] = "CargarItemsCVGPorDefecto";
            FlexCatalogItems["CarteraBloquearVentasPorPlazoVencido"] = "CarteraBloquearVentasPorPlazoVencido";
            // Text is stored exactly as written, including runs of capitals in the middle of a
            // name, and no normalization is applied on insert or on lookup.
            FlexCatalogItems["CarteraEvvaRexInicializada"] = "CarteraEvvaRexInicializada";
            FlexCatalogItems["CheckCertificateRevocation"] = "CheckCertificateRevocation";
            FlexCatalogItems["ClavePrivada"] = "ClavePrivada";
            FlexCatalogItems["CobrarGastosSoloCuotasCumplenDiasMoraGastos"] = "CobrarGastosSoloCuotasCumplenDiasMoraGastos";
            FlexCatalogItems["ComentariosFactura"] = "ComentariosFactura";
            FlexCatalogItems["ConsecutivoCasoMantenimiento"] = "ConsecutivoCasoMantenimiento";
            FlexCatalogItems["ConservarOrdeFacturaAlImprimir"] = "ConservarOrdeFacturaAlImprimir";
            FlexCatalogItems["ControlCupoCreditoEnPos"] = "ControlCupoCreditoEnPos";
            FlexCatalogItems["CryptToken"] = "CryptToken";
            FlexCatalogItems["DatFechaInicioOperaciones"] = "DatFechaInicioOperaciones";
            FlexCatalogItems["DiaCorteFacturacionESP"] = "DiaCorteFacturacionESP";
            FlexCatalogItems["DiasMoraGastosCobranza"] = "DiasMoraGastosCobranza";
            FlexCatalogItems["DigitosGuiaIdentificaAerolinea"] = "DigitosGuiaIdentificaAerolinea";
            FlexCatalogItems["DireccionFiscal"] = "DireccionFiscal";
            FlexCatalogItems["DocumentosMarcadosCarteraEvvaRex"] = "DocumentosMarcadosCarteraEvvaRex";
            // Names sharing a leading prefix, like this run of "ECommerce" keys, are still
            // individual entries; there is no wildcard or prefix lookup, so "ECommerce" alone
            // returns false.
            FlexCatalogItems["ECommerceCMSApiURL"] = "ECommerceCMSApiURL";
            FlexCatalogItems["ECommerceCMSUser"] = "ECommerceCMSUser";
            FlexCatalogItems["ECommerceCMSUserPassword"] = "ECommerceCMSUserPassword";
            FlexCatalogItems["ECommerceIntegrationId"] = "ECommerceIntegrationId";
            FlexCatalogItems["ECommerceIntegrationURL"] = "ECommerceIntegrationURL";
            FlexCatalogItems["ECommerceItemSincronizados"] = "ECommerceItemSincronizados";
            FlexCatalogItems["ECommerceListaPrecios"] = "ECommerceListaPrecios";
            FlexCatalogItems["ECommerceProductImageHeight"] = "ECommerceProductImageHeight";
            FlexCatalogItems["ECommerceProductImageWidth"] = "ECommerceProductImageWidth";
            FlexCatalogItems["ECommerceSecret"] = "ECommerceSecret";
            FlexCatalogItems["ECommerceToken"] = "ECommerceToken";
            FlexCatalogItems["ESPHabilitado"] = "ESPHabilitado";
            FlexCatalogItems["EtiquetaItemsAdmon"] = "EtiquetaItemsAdmon";
            FlexCatalogItems["EtiquetaItemsSSPP"] = "EtiquetaItemsSSPP";
            FlexCatalogItems["EtiquetaRegimenSimplificado"] = "EtiquetaRegimenSimplificado";
            FlexCatalogItems["ExigirDireccionAlCrear"] = "ExigirDireccionAlCrear";
            // Start of a contiguous run of names prefixed "FACE_". The prefix is just part of each
            // key; "FACE_" by itself is not stored, and "FacebookAccount" below is an unrelated
            // key whose first letters differ in case, so neither lookup is affected by the other.
            FlexCatalogItems["FACE_AnexoTecnico"] = "FACE_AnexoTecnico";
            FlexCatalogItems["FACE_CantUvtReportAdquirienteExportaciones"] = "FACE_CantUvtReportAdquirienteExportaciones";
            FlexCatalogItems["FACE_ClaveCertificado"] = "FACE_ClaveCertificado";
            FlexCatalogItems["FACE_CustomizationID_TipoOperacion"] = "FACE_CustomizationID_TipoOperacion";
            FlexCatalogItems["FACE_DigitoVerificacionNitEntidadControlGuv"] = "FACE_DigitoVerificacionNitEntidadControlGuv";
            FlexCatalogItems["FACE_EmisorCertificado"] = "FACE_EmisorCertificado";
            FlexCatalogItems["FACE_EnContingenciaDian"] = "FACE_EnContingenciaDian";
            FlexCatalogItems["FACE_EnvioFacturasEnLote"] = "FACE_EnvioFacturasEnLote";
            FlexCatalogItems["FACE_IdDelSoftware"] = "FACE_IdDelSoftware";
            FlexCatalogItems["FACE_IdProveedorTecnologico"] = "FACE_IdProveedorTecnologico";
            FlexCatalogItems["FACE_IdSetDePruebas"] = "FACE_IdSetDePruebas";
            FlexCatalogItems["FACE_InternetStatusCheck"] = "FACE_InternetStatusCheck";
            // Digits and underscores at the end of a key are compared like any other character;
            // "FACE_LanguageISO_639_1" returns true, while "FACE_LanguageISO_6391" returns false.
            FlexCatalogItems["FACE_LanguageISO_639_1"] = "FACE_LanguageISO_639_1";
            FlexCatalogItems["FACE_NitEntidadControlGuvernamental"] = "FACE_NitEntidadControlGuvernamental";
            FlexCatalogItems["FACE_NombreDelSoftware"] = "FACE_NombreDelSoftware";
            FlexCatalogItems["FACE_PostalZone"] = "FACE_PostalZone";
            FlexCatalogItems["FACE_RegexpValidarAutorizacionFacDian"] = "FACE_RegexpValidarAutorizacionFacDian";
            FlexCatalogItems["FACE_RolFirmante"] = "FACE_RolFirmante";
            FlexCatalogItems["FACE_RutaCertificado"] = "FACE_RutaCertificado";
            FlexCatalogItems["FACE_SoftwarePin"] = "FACE_SoftwarePin";
            FlexCatalogItems["FACE_SoftwareProviderId"] = "FACE_SoftwareProviderId";
            FlexCatalogItems["FACE_SoftwareProviderIdDv"] = "FACE_SoftwareProviderIdDv";
            FlexCatalogItems["FACE_TipoDocControlGuvernamental"] = "FACE_TipoDocControlGuvernamental";
            FlexCatalogItems["FACE_TipoDocumentoSoftwareProvider"] = "FACE_TipoDocumentoSoftwareProvider";
            FlexCatalogItems["FACE_UnAdjuntoPorCorreo"] = "FACE_UnAdjuntoPorCorreo";
            FlexCatalogItems["FACE_UrlBaseQrCode"] = "FACE_UrlBaseQrCode";
            FlexCatalogItems["FACE_UrlBaseQrCodeHabilitacion"] = "FACE_UrlBaseQrCodeHabilitacion";
            FlexCatalogItems["FACE_UrlServiceEndPoint"] = "FACE_UrlServiceEndPoint";
            FlexCatalogItems["FACE_UrlServiceHabEndPoint"] = "FACE_UrlServiceHabEndPoint";
            FlexCatalogItems["FACE_ValorUVT"] = "FACE_ValorUVT";
            FlexCatalogItems["FACE_ZonaHoraria"] = "FACE_ZonaHoraria";
            // Ordinal comparison sorts uppercase letters before lowercase ones, which is why this
            // "Face..." name appears after the "FACE_" run; the position does not matter for
            // lookup either way.
            FlexCatalogItems["FacebookAccount"] = "FacebookAccount";
            FlexCatalogItems["FactorRedondeoFinalImpuestos"] = "FactorRedondeoFinalImpuestos";
            FlexCatalogItems["FactorRedondeoPrecioSugeridoCompras"] = "FactorRedondeoPrecioSugeridoCompras";
            FlexCatalogItems["FacturarAlCheckIn"] = "FacturarAlCheckIn";
            FlexCatalogItems["FacturasPagina"] = "FacturasPagina";
            FlexCatalogItems["ForzarRedondeoFinalImpuestos"] = "ForzarRedondeoFinalImpuestos";
            FlexCatalogItems["FuncionDeRedondeoCambioPrecioCompras"] = "FuncionDeRedondeoCambioPrecioCompras";
            // Names are stored as plain text and nothing here reads or acts on them; IsFlex only
            // reports whether the exact text is present.
            FlexCatalogItems["GrpcServer"] = "GrpcServer";
            FlexCatalogItems["HabilitarCuentasEnParticipacion"] = "HabilitarCuentasEnParticipacion";
            FlexCatalogItems["HabilitarMantenimientoReparacion"] = "HabilitarMantenimientoReparacion";
            FlexCatalogItems["HotelIntervaloChequeoVencCheckOut"] = "HotelIntervaloChequeoVencCheckOut";
            FlexCatalogItems["IdDocumentoCertificadoFitoSanitario"] = "IdDocumentoCertificadoFitoSanitario";
            FlexCatalogItems["IdDriverContable"] = "IdDriverContable";
            // Stored spelling is what counts: this key must be passed exactly as it appears here,
            // and a differently spelled variant returns false.
            FlexCatalogItems["IdEqtiquetaTarjetaPropiedad"] = "IdEqtiquetaTarjetaPropiedad";
            FlexCatalogItems["IdEtiquetaCompraVentaGanado"] = "IdEtiquetaCompraVentaGanado";
            FlexCatalogItems["IdEtiquetaControlFitoSanitario"] = "IdEtiquetaControlFitoSanitario";
            FlexCatalogItems["IdEtiquetaOtrosCostosCVG"] = "IdEtiquetaOtrosCostosCVG";
            FlexCatalogItems["IdFormatoCartaResponsabilidadTemperatura"] = "IdFormatoCartaResponsabilidadTemperatura";
            FlexCatalogItems["IdItemAjusteAlPeso"] = "IdItemAjusteAlPeso";
            FlexCatalogItems["IdItemDescuentoCC"] = "IdItemDescuentoCC";
            FlexCatalogItems["IdItemGastosCobranza"] = "IdItemGastosCobranza";
            FlexCatalogItems["IdItemImpuestoBolsas"] = "IdItemImpuestoBolsas";
            FlexCatalogItems["IdItemInteresMora"] = "IdItemInteresMora";
            FlexCatalogItems["IdMetodoRedondeo"] = "IdMetodoRedondeo";
            FlexCatalogItems["IdReporteInventarioActualConsignacion"] = "IdReporteInventarioActualConsignacion";
            FlexCatalogItems["IdTipoEventoCambioNit"] = "IdTipoEventoCambioNit";
            FlexCatalogItems["IdTipoEventoInactivarItemCBC"] = "IdTipoEventoInactivarItemCBC";
            FlexCatalogItems["IdTipoPiezaOdontograma"] = "IdTipoPiezaOdontograma";
            FlexCatalogItems["IdUltimoRegistroHotel"] = "IdUltimoRegistroHotel";
            FlexCatalogItems["IgnorarReglaClasificarCostoGasto"] = "IgnorarReglaClasificarCostoGasto";
            FlexCatalogItems["ImplementarUMConsumo"] = "ImplementarUMConsumo";
            FlexCatalogItems["ImpoConsumoLicoresAfectaBaseIvaEnVentas"] = "ImpoConsumoLicoresAfectaBaseIvaEnVentas";
            FlexCatalogItems["ImportItemBodega"] = "ImportItemBodega";
            FlexCatalogItems["ImportItemExcelPath"] = "ImportItemExcelPath";
            FlexCatalogItems["ImportItemIdImpoconsumoBolsas"] = "ImportItemIdImpoconsumoBolsas";
            FlexCatalogItems["ImportItemIdItemIva05"] = "ImportItemIdItemIva05";
            FlexCatalogItems["ImportItemIdItemIva19"] = "ImportItemIdItemIva19";
            // Numbered keys are listed one by one with no range logic, so
            // "ImportItemListaPrecios1" through "ImportItemListaPrecios4" return true and
            // "ImportItemListaPrecios5" returns false, because no such entry is ever written.
            FlexCatalogItems["ImportItemListaPrecios1"] = "ImportItemListaPrecios1";
            FlexCatalogItems["ImportItemListaPrecios2"] = "ImportItemListaPrecios2";
            FlexCatalogItems["ImportItemListaPrecios3"] = "ImportItemListaPrecios3";
            FlexCatalogItems["ImportItemListaPrecios4"] = "ImportItemListaPrecios4";
            FlexCatalogItems["ImportItemMovInv"] = "ImportItemMovInv";
            FlexCatalogItems["ImpresoraFoodChecker"] = "ImpresoraFoodChecker";
            FlexCatalogItems["InactivarTerceroSiContratoFinaliza"] = "InactivarTerceroSiContratoFinaliza";
            FlexCatalogItems["InstagramAccount"] = "InstagramAccount";
            // Key length has no effect on lookup; long names are hashed and compared in full, so
            // every character, including the repeated "Int" and "_a_" pieces, must match.
            FlexCatalogItems["Int_OP_IntIdmovimientoInvTrasladoProceso_a_Terminado"] = "Int_OP_IntIdmovimientoInvTrasladoProceso_a_Terminado";
            FlexCatalogItems["IntAltoBotonesDispMoviles"] = "IntAltoBotonesDispMoviles";
            FlexCatalogItems["IntAproximarHoraInicioCita"] = "IntAproximarHoraInicioCita";
            FlexCatalogItems["IntEstadoCitaAlAnularFactura"] = "IntEstadoCitaAlAnularFactura";
            FlexCatalogItems["IntHoraCierreFechaAutomatico"] = "IntHoraCierreFechaAutomatico";
            // Here the "b" after "IntId" is lowercase, while the next key uses "IntIdBodega". So
            // "IntIdBodegaEmpresa" returns false and "IntIdbodegaPlanSepare" returns false as
            // well; each name matches only with its own casing.
            FlexCatalogItems["IntIdbodegaEmpresa"] = "IntIdbodegaEmpresa";
            FlexCatalogItems["IntIdBodegaPlanSepare"] = "IntIdBodegaPlanSepare";
            FlexCatalogItems["IntIdCajaLiquidarMensajeros"] = "IntIdCajaLiquidarMensajeros";
            FlexCatalogItems["IntIdConceptoTransaccional_POS"] = "IntIdConceptoTransaccional_POS";
            FlexCatalogItems["IntIdConceptoTransaccional_Traslados"] = "IntIdConceptoTransaccional_Traslados";
            FlexCatalogItems["IntIdDocumentoPorDefecto_DocumentoReferenciaCompras"] = "IntIdDocumentoPorDefecto_DocumentoReferenciaCompras";
            FlexCatalogItems["IntIdInterfaseItemsTouchMobiles"] = "IntIdInterfaseItemsTouchMobiles";
            FlexCatalogItems["IntIdListaComisionesDistribuidor"] = "IntIdListaComisionesDistribuidor";
            FlexCatalogItems["IntIdListaVentasPorDefecto"] = "IntIdListaVentasPorDefecto";
            FlexCatalogItems["IntIdModuloFactura"] = "IntIdModuloFactura";
            FlexCatalogItems["IntIdModuloRemision"] = "IntIdModuloRemision";
            FlexCatalogItems["IntIdModuloRupturas"] = "IntIdModuloRupturas";
            // Compare with "IntIdmovimientoInvProduccion" a few entries down, which has a
            // lowercase "m": both casings exist in the set, each only for its own full name, so
            // callers cannot rely on one casing convention for this group.
            FlexCatalogItems["IntIdMovimientoInv_PorDefectoRecaudo"] = "IntIdMovimientoInv_PorDefectoRecaudo";
            FlexCatalogItems["IntIdMovimientoInvPlanSepare"] = "IntIdMovimientoInvPlanSepare";
            FlexCatalogItems["IntIdMovimientoInvPlanSepareFacturar"] = "IntIdMovimientoInvPlanSepareFacturar";
            FlexCatalogItems["IntIdmovimientoInvProduccion"] = "IntIdmovimientoInvProduccion";
            FlexCatalogItems["IntIdUmPeriodoAlquilerBase"] = "IntIdUmPeriodoAlquilerBase";
            FlexCatalogItems["IntMetodoCalculoHorasExtras"] = "IntMetodoCalculoHorasExtras";
            FlexCatalogItems["IntMetodoCalculoPrecioVenta"] = "IntMetodoCalculoPrecioVenta";
            FlexCatalogItems["IntMetodoCierreFechas"] = "IntMetodoCierreFechas";
            FlexCatalogItems["IntMinutosGraciaCheckOut"] = "IntMinutosGraciaCheckOut";
            // Stored spelling is matched as written; the lookup applies no correction, so a caller
            // must pass this exact sequence of letters to get true.
            FlexCatalogItems["IntNumeroDiasParaLegalziarPlanSepare"] = "IntNumeroDiasParaLegalziarPlanSepare";
            FlexCatalogItems["IntPorcentajeArrastreEmbalaje"] = "IntPorcentajeArrastreEmbalaje";
            FlexCatalogItems["IntRetrazoEmisionMensajesGTR"] = "IntRetrazoEmisionMensajesGTR";
            FlexCatalogItems["IntSMS_Delay"] = "IntSMS_Delay";
            FlexCatalogItems["IntSMS_MaxChars"] = "IntSMS_MaxChars";
            FlexCatalogItems["IntSmtp_Port"] = "IntSmtp_Port";
            FlexCatalogItems["IntTipoCosto"] = "IntTipoCosto";
            FlexCatalogItems["IntTipodeComision"] = "IntTipodeComision";
            FlexCatalogItems["IntTipoOdontograma"] = "IntTipoOdontograma";
            FlexCatalogItems["ItemComisionCompraVentaGanado"] = "ItemComisionCompraVentaGanado";
            FlexCatalogItems["ItemFleteCompraVentaGanado"] = "ItemFleteCompraVentaGanado";
            FlexCatalogItems["ItemNotaPorAplicarDevCompras"] = "ItemNotaPorAplicarDevCompras";
            FlexCatalogItems["ItemNotaPorAplicarDevVentas"] = "ItemNotaPorAplicarDevVentas";
            FlexCatalogItems["ItemReconexion"] = "ItemReconexion";
            FlexCatalogItems["JuntarRelacionados"] = "JuntarRelacionados";
            FlexCatalogItems["LimitarBusquedaItemsACarta"] = "LimitarBusquedaItemsACarta";
            FlexCatalogItems["LimitarCortesPorValor"] = "LimitarCortesPorValor";
            FlexCatalogItems["LimitarCortesPorValorFactor"] = "LimitarCortesPorValorFactor";
            FlexCatalogItems["ListaPreciosLabels"] = "ListaPreciosLabels";
            FlexCatalogItems["LockFaceSend"] = "LockFaceSend";
            FlexCatalogItems["MarcaEspecialFacturaESP"] = "MarcaEspecialFacturaESP";
            FlexCatalogItems["MargenErrorRecogeVsPlanta"] = "MargenErrorRecogeVsPlanta";
            FlexCatalogItems["MaterialesOrdenTrabajo"] = "MaterialesOrdenTrabajo";
            FlexCatalogItems["MetodoGeneracionCP"] = "MetodoGeneracionCP";
            FlexCatalogItems["MetodoRedondeoCuotaCuentaCorriente"] = "MetodoRedondeoCuotaCuentaCorriente";
            FlexCatalogItems["MobileLayoutUnderThisPixelAmount"] = "MobileLayoutUnderThisPixelAmount";
            FlexCatalogItems["ModoCompatibilidadCarteraMerlin"] = "ModoCompatibilidadCarteraMerlin";
            // The list is not strictly alphabetical at this point, but insertion order is
            // irrelevant: the dictionary hashes each key, so lookup results are the same whatever
            // order the assignments run in.
            FlexCatalogItems["ModoOrdenListasPreciosToolTip"] = "ModoOrdenListasPreciosToolTip";
            FlexCatalogItems["ModoEvvaRex"] = "ModoEvvaRex";
            FlexCatalogItems["NoFacSuspendidosMes"] = "NoFacSuspendidosMes";
            FlexCatalogItems["NombreComercial"] = "NombreComercial";
            FlexCatalogItems["NoPreguntarValorPagarDomicilios"] = "NoPreguntarValorPagarDomicilios";
            FlexCatalogItems["NoSugerirValorARecaudar"] = "NoSugerirValorARecaudar";
            // A short prefix repeated inside the name, as in "Num_OP_NumIdConceptoConstanteCIF",
            // is just more characters in the key; only the complete string is matched.
            FlexCatalogItems["Num_OP_NumIdConceptoConstanteCIF"] = "Num_OP_NumIdConceptoConstanteCIF";
            FlexCatalogItems["Num_OP_NumIdConceptoConstanteMO"] = "Num_OP_NumIdConceptoConstanteMO";
            FlexCatalogItems["NumBaseResiduoAporte"] = "NumBaseResiduoAporte";
            FlexCatalogItems["NumDecimalesImpuestoUnitario"] = "NumDecimalesImpuestoUnitario";
            FlexCatalogItems["NumeroMaximoCuotas"] = "NumeroMaximoCuotas";
            FlexCatalogItems["NumHorasOrdinariasDiarias"] = "NumHorasOrdinariasDiarias";
            FlexCatalogItems["NumIdConceptoAnticiposPedidos"] = "NumIdConceptoAnticiposPedidos";
            FlexCatalogItems["NumIdConceptoAnticiposPlanSepare"] = "NumIdConceptoAnticiposPlanSepare";
            FlexCatalogItems["NumIdConceptoAprovechamientos"] = "NumIdConceptoAprovechamientos";
            FlexCatalogItems["NumIdConceptoDefectoCalendario"] = "NumIdConceptoDefectoCalendario";
            FlexCatalogItems["NumIdConceptoRecargoCheckOut"] = "NumIdConceptoRecargoCheckOut";
            FlexCatalogItems["NumIdConceptoTransPlanSepare"] = "NumIdConceptoTransPlanSepare";
            FlexCatalogItems["NumIdPlantillaTercero"] = "NumIdPlantillaTercero";
            FlexCatalogItems["NumIdTerceroAutoConsumos"] = "NumIdTerceroAutoConsumos";
            FlexCatalogItems["NumIdTerceroVehiculos"] = "NumIdTerceroVehiculos";
            FlexCatalogItems["NumIntervalChequeoTasks"] = "NumIntervalChequeoTasks";
            FlexCatalogItems["NumLiveHelpHeight"] = "NumLiveHelpHeight";
            FlexCatalogItems["NumLiveHelpWidth"] = "NumLiveHelpWidth";
            FlexCatalogItems["NumPorc_ToleranciaCostosParaFijarPrecio"] = "NumPorc_ToleranciaCostosParaFijarPrecio";
            FlexCatalogItems["NumPorcentajeUtilidadMinimo"] = "NumPorcentajeUtilidadMinimo";
            FlexCatalogItems["NumTiempoMaximoBloqueoDocumento"] = "NumTiempoMaximoBloqueoDocumento";
            FlexCatalogItems["NumTiempoParaCalcularHorasExtras"] = "NumTiempoParaCalcularHorasExtras";
            FlexCatalogItems["ObligacionesTributariasSocioOculto"] = "ObligacionesTributariasSocioOculto";
            FlexCatalogItems["ObteniendoRegistroHotel"] = "ObteniendoRegistroHotel";
            FlexCatalogItems["OcultarCostoEnConsultaItems"] = "OcultarCostoEnConsultaItems";
            FlexCatalogItems["OrdenDeImpresion"] = "OrdenDeImpresion";
            // Only the name is stored here; the value written alongside it is the same name text,
            // not any setting content, and IsFlex never reads values.
            FlexCatalogItems["OwnerKey"] = "OwnerKey";
            FlexCatalogItems["PeriodoAcumulacionMora"] = "PeriodoAcumulacionMora";
            FlexCatalogItems["PermitirEgresoRecaudoVariosTerceros"] = "PermitirEgresoRecaudoVariosTerceros";
            FlexCatalogItems["PermitirModificarEliminarCobranza"] = "PermitirModificarEliminarCobranza";
            FlexCatalogItems["PermitirModificarEliminarIntereses"] = "PermitirModificarEliminarIntereses";
            FlexCatalogItems["PermitirTelefonoComoIdentificacion"] = "PermitirTelefonoComoIdentificacion";
            FlexCatalogItems["PlazoMaximoInstalacion"] = "PlazoMaximoInstalacion";
            FlexCatalogItems["PosInvoicePrintingMode"] = "PosInvoicePrintingMode";
            FlexCatalogItems["PosPrintingCantidadLength"] = "PosPrintingCantidadLength";
            FlexCatalogItems["PosPrintingDecimalesCantidad"] = "PosPrintingDecimalesCantidad";
            FlexCatalogItems["PosPrintingDecimalesMoneda"] = "PosPrintingDecimalesMoneda";
            FlexCatalogItems["PosPrintingDetailFontSize"] = "PosPrintingDetailFontSize";
            FlexCatalogItems["PosPrintingFeedLines"] = "PosPrintingFeedLines";
            FlexCatalogItems["PosPrintingMonedaLength"] = "PosPrintingMonedaLength";
            FlexCatalogItems["PosPrintingPaperWidthChars"] = "PosPrintingPaperWidthChars";
            FlexCatalogItems["PosPrintingPrintRelatedMaterials"] = "PosPrintingPrintRelatedMaterials";
            FlexCatalogItems["PosPrintingSubFooterFontSize"] = "PosPrintingSubFooterFontSize";
            FlexCatalogItems["PosPrintingSubTitleFontSize"] = "PosPrintingSubTitleFontSize";
            FlexCatalogItems["PosPrintingTitleFontSize"] = "PosPrintingTitleFontSize";
            FlexCatalogItems["ProductImageAppsHeight"] = "ProductImageAppsHeight";
            FlexCatalogItems["ProductImageAppsWidth"] = "ProductImageAppsWidth";
            FlexCatalogItems["ProductImageHeight"] = "ProductImageHeight";
            FlexCatalogItems["ProductImageIconWidthAndHeight"] = "ProductImageIconWidthAndHeight";
            FlexCatalogItems["ProductImageWidth"] = "ProductImageWidth";
            FlexCatalogItems["PropiedadHorizontalHabilitado"] = "PropiedadHorizontalHabilitado";
            FlexCatalogItems["RedondearCuotaA"] = "RedondearCuotaA";
            FlexCatalogItems["RedondearDescuentoComercial"] = "RedondearDescuentoComercial";
            FlexCatalogItems["RegExpBusqItems"] = "RegExpBusqItems";
            FlexCatalogItems["RegistroIca"] = "RegistroIca";
            FlexCatalogItems["RegistroProductor"] = "RegistroProductor";
            FlexCatalogItems["ReprocesoInvIniciado"] = "ReprocesoInvIniciado";
            FlexCatalogItems["ReprocesoInvRegistrosProcesados"] = "ReprocesoInvRegistrosProcesados";
            FlexCatalogItems["ReprocesoInvTerminado"] = "ReprocesoInvTerminado";
            FlexCatalogItems["ReprocesoInvTotalRegistros"] = "ReprocesoInvTotalRegistros";
            FlexCatalogItems["RequerirTerceroAntesDeFacturarPos"] = "RequerirTerceroAntesDeFacturarPos";
            FlexCatalogItems["RoomServicePermitido"] = "RoomServicePermitido";
            FlexCatalogItems["RutaFisicaCloudDrive"] = "RutaFisicaCloudDrive";
            // A short, generic key is matched the same way as a long one: exactly. IsFlex does not
            // trim, so " Scroll" or "Scroll " with surrounding spaces returns false.
            FlexCatalogItems["Scroll"] = "Scroll";
            FlexCatalogItems["ServerName"] = "ServerName";
            FlexCatalogItems["ServiceToken"] = "ServiceToken";
            FlexCatalogItems["ServicioExternoBusquedaTercerosMethod"] = "ServicioExternoBusquedaTercerosMethod";
            FlexCatalogItems["ServicioExternoBusquedaTercerosParametro"] = "ServicioExternoBusquedaTercerosParametro";
            FlexCatalogItems["ServicioExternoBusquedaTercerosUrl"] = "ServicioExternoBusquedaTercerosUrl";
            FlexCatalogItems["SI_ItemCxC"] = "SI_ItemCxC";
            FlexCatalogItems["SI_ItemCxCGastos"] = "SI_ItemCxCGastos";
            FlexCatalogItems["SI_ItemCxCIntereses"] = "SI_ItemCxCIntereses";
            FlexCatalogItems["SI_ItemCxCxAplicar"] = "SI_ItemCxCxAplicar";
            FlexCatalogItems["SI_ItemCxP"] = "SI_ItemCxP";
            FlexCatalogItems["Smtp_EnableSSL"] = "Smtp_EnableSSL";
            FlexCatalogItems["SolicitandoAutoServicio"] = "SolicitandoAutoServicio";
            // This key and the next differ in the case of the letter after "Default":
            // "SSRS_DefaultUser" versus "SSRS_DefaultuserPassword". Each returns true only with
            // its own stored casing, so "SSRS_DefaultUserPassword" returns false.
            FlexCatalogItems["SSRS_DefaultUser"] = "SSRS_DefaultUser";
            FlexCatalogItems["SSRS_DefaultuserPassword"] = "SSRS_DefaultuserPassword";
            FlexCatalogItems["SSRS_LastCloudUpdate"] = "SSRS_LastCloudUpdate";
            FlexCatalogItems["SSRS_LocalReportsPath"] = "SSRS_LocalReportsPath";
            FlexCatalogItems["SSRS_ReportTest"] = "SSRS_ReportTest";
            FlexCatalogItems["SSRS_ServerUrl"] = "SSRS_ServerUrl";
            FlexCatalogItems["SSRS_ServiceUrl"] = "SSRS_ServiceUrl";
            FlexCatalogItems["SSRSIdDocComercialInvoice"] = "SSRSIdDocComercialInvoice";
            FlexCatalogItems["StrCodigoIPS"] = "StrCodigoIPS";
            FlexCatalogItems["StrDummieDoc"] = "StrDummieDoc";
            FlexCatalogItems["StrEstacionGestionaTasks"] = "StrEstacionGestionaTasks";
            FlexCatalogItems["StrFormularioDespachos"] = "StrFormularioDespachos";
            FlexCatalogItems["StrIdArchivoEncabezado"] = "StrIdArchivoEncabezado";
            FlexCatalogItems["StrIdArchivoEncabezadoResumen"] = "StrIdArchivoEncabezadoResumen";
            FlexCatalogItems["StrIdArchivoGaleriaGramas"] = "StrIdArchivoGaleriaGramas";
            FlexCatalogItems["StrIdArchivoGaleriaGramasCampo"] = "StrIdArchivoGaleriaGramasCampo";
            FlexCatalogItems["StrIdArchivoSeparadorHistoria"] = "StrIdArchivoSeparadorHistoria";
            FlexCatalogItems["StrIdDocCartaResponsabilidad"] = "StrIdDocCartaResponsabilidad";
            FlexCatalogItems["StrIdDocCartaResponsabilidadAerolinea"] = "StrIdDocCartaResponsabilidadAerolinea";
            FlexCatalogItems["StrIdFormatoSeriales"] = "StrIdFormatoSeriales";
            // Names that themselves suggest lists are still single keys; IsFlex does not split its
            // argument, so passing several names joined by a separator returns false.
            FlexCatalogItems["StrListaEstacionesRecaudan"] = "StrListaEstacionesRecaudan";
            FlexCatalogItems["StrListaUbicacionesNoCalculanPropina"] = "StrListaUbicacionesNoCalculanPropina";
            FlexCatalogItems["StrListaUbicacionesNoCapturanComensales"] = "StrListaUbicacionesNoCapturanComensales";
            FlexCatalogItems["StrListaUbicacionesPedidoEnUnClick"] = "StrListaUbicacionesPedidoEnUnClick";
            FlexCatalogItems["StrLiveHelpUrl"] = "StrLiveHelpUrl";
            FlexCatalogItems["StrLogo2Empresa"] = "StrLogo2Empresa";
            FlexCatalogItems["StrLogo2EmpresaIdArchivo"] = "StrLogo2EmpresaIdArchivo";
            FlexCatalogItems["StrLogoEmpresa"] = "StrLogoEmpresa";
            FlexCatalogItems["StrLogoEmpresaIdArchivo"] = "StrLogoEmpresaIdArchivo";
            FlexCatalogItems["StrNombreClaseContabilizadora"] = "StrNombreClaseContabilizadora";
            FlexCatalogItems["StrNombreEmbalaje"] = "StrNombreEmbalaje";
            FlexCatalogItems["StrRutaCintaTestigo"] = "StrRutaCintaTestigo";
            FlexCatalogItems["StrRutaImagenesProductos"] = "StrRutaImagenesProductos";
            FlexCatalogItems["StrSinonimoDireccionResidencia"] = "StrSinonimoDireccionResidencia";
            FlexCatalogItems["StrSMS_countryPrefix"] = "StrSMS_countryPrefix";
            FlexCatalogItems["StrSMS_PortName"] = "StrSMS_PortName";
            FlexCatalogItems["StrSMS_PortSettings"] = "StrSMS_PortSettings";
            FlexCatalogItems["StrSMS_senderID"] = "StrSMS_senderID";
            FlexCatalogItems["StrSMSGatewayPassword"] = "StrSMSGatewayPassword";
            FlexCatalogItems["StrSMSGatewayRespuestaOk"] = "StrSMSGatewayRespuestaOk";
            FlexCatalogItems["StrSMSGatewayURL"] = "StrSMSGatewayURL";
            FlexCatalogItems["StrSMSGatewayUsuario"] = "StrSMSGatewayUsuario";
            FlexCatalogItems["StrSmtp_MailFrom"] = "StrSmtp_MailFrom";
            FlexCatalogItems["StrSmtp_Password"] = "StrSmtp_Password";
            FlexCatalogItems["StrSmtp_Server"] = "StrSmtp_Server";
            FlexCatalogItems["StrSmtp_User"] = "StrSmtp_User";
            FlexCatalogItems["StrTipoObjetoBanderaEstadoMesa"] = "StrTipoObjetoBanderaEstadoMesa";
            // Like every entry, this is a name only; looking it up returns true or false and never
            // yields a stored value.
            FlexCatalogItems["SystemVersion"] = "SystemVersion";
            FlexCatalogItems["TasaGastosCobranza"] = "TasaGastosCobranza";
            FlexCatalogItems["TasaUsuraCalculoMora"] = "TasaUsuraCalculoMora";
            FlexCatalogItems["TiempoMaximoRecargoHotelCheckIn"] = "TiempoMaximoRecargoHotelCheckIn";
            FlexCatalogItems["TipoContratoPredeterminado"] = "TipoContratoPredeterminado";
            FlexCatalogItems["TipoDocCausacionAcopio"] = "TipoDocCausacionAcopio";
            FlexCatalogItems["TwitterAccount"] = "TwitterAccount";
            FlexCatalogItems["UrlBusquedaImagenes"] = "UrlBusquedaImagenes";
            FlexCatalogItems["UrlServicioLicenciamiento"] = "UrlServicioLicenciamiento";
            FlexCatalogItems["UsarDireccionFacturacion"] = "UsarDireccionFacturacion";
            FlexCatalogItems["ValorAdmonFijoPorInmueble"] = "ValorAdmonFijoPorInmueble";
            FlexCatalogItems["ValorSSPPFijoPorInmueble"] = "ValorSSPPFijoPorInmueble";
            FlexCatalogItems["VehiTipoDocRecobroMant"] = "VehiTipoDocRecobroMant";
            FlexCatalogItems["VerificarCarteraAntesDeFinalizarContrato"] = "VerificarCarteraAntesDeFinalizarContrato";
            FlexCatalogItems["VersionarArchivos"] = "VersionarArchivos";
            FlexCatalogItems["VigenciaContrato"] = "VigenciaContrato";
            FlexCatalogItems["VigenciaFitoSanitario"] = "VigenciaFitoSanitario";
            FlexCatalogItems["WebSite"] = "WebSite";
            // Last assignment of the constructor. Once this body returns, the set is complete and,
            // since nothing else in the class writes to the dictionary, it stays the same for the
            // rest of the process, so repeated calls with the same argument always give the same
            // answer.
            FlexCatalogItems["WhatsAppContactNumber"] = "WhatsAppContactNumber";

        }

        /// <summary>
        /// Answers by exact, case-sensitive key presence: for example IsFlex("VigenciaContrato")
        /// returns true and IsFlex("vigenciaContrato") returns false. An empty string returns false
        /// because no empty key is stored. A null argument makes the underlying ContainsKey throw
        /// ArgumentNullException rather than return false, so callers passing possibly-null names
        /// must check first.
        /// </summary>
        public static bool IsFlex(string flexName)
        {
            // ContainsKey on a ConcurrentDictionary reads without taking a lock, so many threads
            // can call IsFlex at once against the set built by the static constructor. Only keys
            // are consulted; the stored values play no part in the result.
            return FlexCatalogItems.ContainsKey(flexName);
        }
    }
}
