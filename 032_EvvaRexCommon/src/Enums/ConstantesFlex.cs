/*
 * Defines a fixed catalogue of public string constants in which each value is exactly the text of
 * its own identifier, so callers can name any entry through a compile-time symbol instead of
 * retyping the literal. Nothing is computed, no state is kept and there is no order of calls; the
 * class only supplies values. Because every member is const, the C# compiler copies each value
 * into every assembly that references it, so editing a value takes effect in a caller only after
 * that caller is rebuilt. The names begin with leading words such as Bit, Int, Num, Str, Dat,
 * FACE_, SSRS_ and ECommerce, and the entries are listed in alphabetical order ignoring case.
 */
namespace EvvaRex.Common.Enums
{
	/// <summary>
	/// Being static, the class cannot be instantiated or inherited and holds no instance data. Each
	/// member is a compile-time constant, so it can appear where C# demands a constant, such as
	/// switch case labels, attribute arguments and optional parameter defaults, none of which
	/// accept a static readonly field.
	/// </summary>
	public static class ConstantesFlex
	{
		/// <summary>
		/// Holds only the 13-character text "AesPrivateKey" and carries no key material. The same
		/// holds for AesPublicKey and for every later entry whose name mentions a key, password,
		/// secret, pin or token, since each value here is just its own name.
		/// </summary>
		public const string AesPrivateKey = "AesPrivateKey";
		public const string AesPublicKey = "AesPublicKey";
		/// <summary>
		/// The four Aiu_ entries keep the underscore and the trailing capital in their text, so
		/// "Aiu_A" and "Aiu_a" are different strings under the ordinal, case-sensitive comparison
		/// that == and string.Equals use by default.
		/// </summary>
		public const string Aiu_A = "Aiu_A";
		public const string Aiu_I = "Aiu_I";
		/// <summary>
		/// Sits between Aiu_I and Aiu_U because of the case-insensitive alphabetical order: "Aiu_I"
		/// is a prefix of "Aiu_IncluidoEnElPrecio", so the shorter name sorts first and U comes
		/// after both.
		/// </summary>
		public const string Aiu_IncluidoEnElPrecio = "Aiu_IncluidoEnElPrecio";
		public const string Aiu_U = "Aiu_U";
		public const string ArchivosMigradosFormato2020 = "ArchivosMigradosFormato2020";
		public const string AreaBaseCalculoSSPP = "AreaBaseCalculoSSPP";
		/// <summary>
		/// Entries starting with "Bit_" come before "BitAbrir..." because the ordering places the
		/// underscore ahead of letters. The order has no effect at run time, since constants are
		/// reached by name and not by position, but keeping it lets a new entry be placed
		/// predictably.
		/// </summary>
		public const string Bit_OP_ControlarInventario_x_OP = "Bit_OP_ControlarInventario_x_OP";
		public const string Bit_OP_ManoDeObraAcumulable = "Bit_OP_ManoDeObraAcumulable";
		public const string Bit_OP_Trasladar_a_ProdTermAlCerrar = "Bit_OP_Trasladar_a_ProdTermAlCerrar";
		/// <summary>
		/// Closes the underscore block. The plain Bit entries that follow run until
		/// BitVldCtasContabVsPucReglamentario, where the unprefixed names begin.
		/// </summary>
		public const string Bit_TS_EmularEstacion = "Bit_TS_EmularEstacion";
		public const string BitAbrirVentanaRegistroManualAlInicio = "BitAbrirVentanaRegistroManualAlInicio";
		public const string BitActivarCuentaCorriente = "BitActivarCuentaCorriente";
		public const string BitActividadesSimultaneas = "BitActividadesSimultaneas";
		public const string BitActualizarCostoEstandar = "BitActualizarCostoEstandar";
		/// <summary>
		/// This entry and the next differ only in the order of the words Pedido, Remision and
		/// Factura. The compiler rejects a name that does not exist, but it cannot catch the wrong
		/// one of two valid names, so a swapped reference still compiles.
		/// </summary>
		public const string BitActualizarPrecioPedidoEnRemision = "BitActualizarPrecioPedidoEnRemision";
		public const string BitActualizarPrecioRemisionEnFactura = "BitActualizarPrecioRemisionEnFactura";
		public const string BitAnalisisClasico = "BitAnalisisClasico";
		public const string BitAsumirImpuestosObsequios = "BitAsumirImpuestosObsequios";
		public const string BitAvisarTiempoSuperado = "BitAvisarTiempoSuperado";
		public const string BitBdArchivosExiste = "BitBdArchivosExiste";
		public const string BitBdArchivosMerlin = "BitBdArchivosMerlin";
		public const string BitBusquedaEstrictaDeProductos = "BitBusquedaEstrictaDeProductos";
		/// <summary>
		/// Pairs with BitCalculoAutomRetVentas below and differs from it only in the final word,
		/// Compras versus Ventas. The same Compras/Ventas split appears in
		/// BitIgnorarBaseRetDevolCpras and BitIgnorarBaseRetDevolVtas, which use shortened forms
		/// instead.
		/// </summary>
		public const string BitCalculoAutomRetCompras = "BitCalculoAutomRetCompras";
		public const string BitCalculoAutomRetVentas = "BitCalculoAutomRetVentas";
		public const string BitCapturaAseguradora = "BitCapturaAseguradora";
		public const string BitCapturaCentrosDeCostos = "BitCapturaCentrosDeCostos";
		public const string BitCapturarDistribucionCif = "BitCapturarDistribucionCif";
		public const string BitCapturaReferenciaCliente = "BitCapturaReferenciaCliente";
		public const string BitCapturaUnidadesDeNegocio = "BitCapturaUnidadesDeNegocio";
		public const string BitChequearTrmAlEntrar = "BitChequearTrmAlEntrar";
		public const string BitCobrarInteresFinancAnticipado = "BitCobrarInteresFinancAnticipado";
		public const string BitCobroRecargosCheckOut = "BitCobroRecargosCheckOut";
		/// <summary>
		/// The CodBarrCmpto_ family is split across blocks, with IntCodBarrCmpto_DecimalesValor,
		/// IntCodBarrCmpto_DigitosIdProducto and StrCodBarrCmpto_Identificador far below. The list
		/// is sorted by the full name, leading prefix included, so related entries do not sit
		/// together.
		/// </summary>
		public const string BitCodBarrCmpto_DigitoVerifIncluido = "BitCodBarrCmpto_DigitoVerifIncluido";
		public const string BitCodBarrCmpto_ValorCantidad = "BitCodBarrCmpto_ValorCantidad";
		public const string BitCodBarrCmpto_ValorPrecio = "BitCodBarrCmpto_ValorPrecio";
		public const string BitCodificarAutomaticamente = "BitCodificarAutomaticamente";
		public const string BitConfirmarTransferenciaCajaMensajeros = "BitConfirmarTransferenciaCajaMensajeros";
		/// <summary>
		/// The lowercase c in "Bitcontrol" is part of the value, so comparing it with == against
		/// "BitControlDeDemandaEstandar" gives false. A refactoring rename changes the identifier
		/// but not the literal, so the two drift apart unless both are edited.
		/// </summary>
		public const string BitcontrolDeDemandaEstandar = "BitcontrolDeDemandaEstandar";
		public const string BitCorteAlVencimiento = "BitCorteAlVencimiento";
		/// <summary>
		/// Starts with a lowercase b, yet sorts among the Bit entries because the order ignores
		/// case. Its text is exactly the ten characters "bitCurrent", and an ordinal comparison
		/// with "BitCurrent" fails.
		/// </summary>
		public const string bitCurrent = "bitCurrent";
		public const string BitDvAutomaticoTerceros = "BitDvAutomaticoTerceros";
		public const string BitEntidadSalud = "BitEntidadSalud";
		public const string BitEsDeclarante = "BitEsDeclarante";
		public const string BitGenerarCobroAnticipado = "BitGenerarCobroAnticipado";
		public const string BitGenerarCodigosDeBarrasSeriales = "BitGenerarCodigosDeBarrasSeriales";
		public const string BitHabilitarEsquemaDeServiciosPublicos = "BitHabilitarEsquemaDeServiciosPublicos";
		public const string BitHabilitarFechaRecargo = "BitHabilitarFechaRecargo";
		public const string BitHabilitarMerliDeskForTasks = "BitHabilitarMerliDeskForTasks";
		public const string BitHabilitarPlanSepare = "BitHabilitarPlanSepare";
		public const string BitHabilitarPlantillaSmsTodosTerceros = "BitHabilitarPlantillaSmsTodosTerceros";
		public const string BitHabilitarVeterinario = "BitHabilitarVeterinario";
		public const string BitIgnorarBaseRetDevolCpras = "BitIgnorarBaseRetDevolCpras";
		public const string BitIgnorarBaseRetDevolVtas = "BitIgnorarBaseRetDevolVtas";
		/// <summary>
		/// "BitImprimirComandaFoodChecker".StartsWith("BitImprimirComanda") is true, so a prefix
		/// test for this entry also selects the next one. Only an exact equality check tells the
		/// two apart.
		/// </summary>
		public const string BitImprimirComanda = "BitImprimirComanda";
		public const string BitImprimirComandaFoodChecker = "BitImprimirComandaFoodChecker";
		public const string BitImprimirComprobanteRecaudo = "BitImprimirComprobanteRecaudo";
		public const string BitImprimirPedido = "BitImprimirPedido";
		public const string BitIncluirBotonCapturaGuiasAereas = "BitIncluirBotonCapturaGuiasAereas";
		public const string BitIncluirBotonGuiasTransporte = "BitIncluirBotonGuiasTransporte";
		public const string BitIncluirBotonPedidosEstandar = "BitIncluirBotonPedidosEstandar";
		public const string BitIncluirBotonRemisionesEmbalaje = "BitIncluirBotonRemisionesEmbalaje";
		public const string BitIncluirDomiciliosSepararFactura = "BitIncluirDomiciliosSepararFactura";
		public const string BitInventarioPermanente = "BitInventarioPermanente";
		/// <summary>
		/// The lowercase l after "Bit" is kept in the value. Ignoring case, it sorts after
		/// BitInventarioPermanente because l follows i.
		/// </summary>
		public const string BitliarAlMedio = "BitliarAlMedio";
		public const string BitLiquidarFletesAutomaticamente = "BitLiquidarFletesAutomaticamente";
		public const string BitLlevarFinanciacionAlDiferido = "BitLlevarFinanciacionAlDiferido";
		public const string BitLogisticaAcopio = "BitLogisticaAcopio";
		public const string BitLogisticaDistribucion = "BitLogisticaDistribucion";
		public const string BitLogisticaHotelHabilitada = "BitLogisticaHotelHabilitada";
		public const string BitLogisticaTallerSimple = "BitLogisticaTallerSimple";
		public const string BitManejarCodigosDeBarras = "BitManejarCodigosDeBarras";
		/// <summary>
		/// This name is a prefix of the next entry,
		/// BitMantenerAbiertaVentanaRegistroManualAlInicio, and both differ from
		/// BitAbrirVentanaRegistroManualAlInicio only in their leading verb. Only exact equality
		/// keeps the three apart.
		/// </summary>
		public const string BitMantenerAbiertaVentanaRegistroManual = "BitMantenerAbiertaVentanaRegistroManual";
		public const string BitMantenerAbiertaVentanaRegistroManualAlInicio = "BitMantenerAbiertaVentanaRegistroManualAlInicio";
		public const string BitModoDepuracion = "BitModoDepuracion";
		public const string BitModoSastrerias = "BitModoSastrerias";
		public const string BitMostrarOdontograma = "BitMostrarOdontograma";
		public const string BitMostrarVentanaDestino = "BitMostrarVentanaDestino";
		public const string BitNoArmarLios = "BitNoArmarLios";
		/// <summary>
		/// BitNoCalcImpuestosVentas uses the shortened "Calc" while the next entry spells out
		/// "Calcular". Text built by joining words must follow each entry's own form letter for
		/// letter.
		/// </summary>
		public const string BitNoCalcImpuestosVentas = "BitNoCalcImpuestosVentas";
		public const string BitNoCalcularImpuestosSobreObsequios = "BitNoCalcularImpuestosSobreObsequios";
		public const string BitNoPreguntarSiArrastraEmbalaje = "BitNoPreguntarSiArrastraEmbalaje";
		/// <summary>
		/// Ends in lowercase "Gtr", while BitPostLocalGTR further down ends in uppercase "GTR".
		/// Deriving one name from the other by adding or removing "Only" would also require
		/// changing the case of the suffix.
		/// </summary>
		public const string BitOnlyPostLocalGtr = "BitOnlyPostLocalGtr";
		public const string BitOrdenarNombrePorApellido = "BitOrdenarNombrePorApellido";
		/// <summary>
		/// The BitOTBR_ block spans six entries with the prefix in capitals followed by an
		/// underscore. BitOtbrAutoServicio, which comes right after, does not match a
		/// case-sensitive StartsWith("BitOTBR_").
		/// </summary>
		public const string BitOTBR_AutenticarFacturacion = "BitOTBR_AutenticarFacturacion";
		public const string BitOTBR_AutenticarPedidos = "BitOTBR_AutenticarPedidos";
		public const string BitOTBR_AutenticarRemision = "BitOTBR_AutenticarRemision";
		/// <summary>
		/// The capital A in "HAbilitar" is part of the text, unlike every "Habilitar" elsewhere in
		/// the list. An ordinal comparison against "BitOTBR_HabilitarLogistica" returns false.
		/// </summary>
		public const string BitOTBR_HAbilitarLogistica = "BitOTBR_HAbilitarLogistica";
		public const string BitOTBR_Logistica_Domicilio = "BitOTBR_Logistica_Domicilio";
		public const string BitOTBR_Logistica_Mesa = "BitOTBR_Logistica_Mesa";
		/// <summary>
		/// Uses mixed-case "Otbr" with no underscore. The same spelling appears in
		/// IntOtbrAutoServicioTurnoActual, IntOtbrAutoServicioTurnoMaximo and
		/// NumOtbrAutoServicioIdtercero, so a test on "OTBR_" finds only part of the names that
		/// contain the fragment.
		/// </summary>
		public const string BitOtbrAutoServicio = "BitOtbrAutoServicio";
		public const string BitPedirAutorizacionDsctoComercial = "BitPedirAutorizacionDsctoComercial";
		public const string BitPermiteCierrePosteriores = "BitPermiteCierrePosteriores";
		public const string BitPermiteDesctoComercial = "BitPermiteDesctoComercial";
		public const string BitPermiteFijarTasaDesctoComercialDuranteFactura = "BitPermiteFijarTasaDesctoComercialDuranteFactura";
		public const string BitPermiteModificarNitContrato = "BitPermiteModificarNitContrato";
		public const string BitPermitirAnularLotesContablesConfirmados = "BitPermitirAnularLotesContablesConfirmados";
		public const string BitPermitirCambioPreciosEnVentas = "BitPermitirCambioPreciosEnVentas";
		public const string BitPermitirContratosPreexistentes = "BitPermitirContratosPreexistentes";
		public const string BitPermitirCrearCitasFechasAnteriores = "BitPermitirCrearCitasFechasAnteriores";
		public const string BitPermitirDefinirPrecioAlCrearContrato = "BitPermitirDefinirPrecioAlCrearContrato";
		public const string BitPermitirDevolverCualquierItem = "BitPermitirDevolverCualquierItem";
		/// <summary>
		/// Begins with a lowercase b, as bitCurrent does. Text such as "BitPermitirIncumplirCitas"
		/// will not match it under ==.
		/// </summary>
		public const string bitPermitirIncumplirCitas = "bitPermitirIncumplirCitas";
		public const string BitPermitirObsequios = "BitPermitirObsequios";
		public const string BitPermitirSepararSinAnticipo = "BitPermitirSepararSinAnticipo";
		public const string BitPermitirVehiculos = "BitPermitirVehiculos";
		/// <summary>
		/// The POS prefix appears in three spellings. Twelve entries use "BitPOS_",
		/// BitPos_PermitirTraslados_a_CxC uses "BitPos_", and BitPosSupervisarCambioPrecio has no
		/// underscore, so StartsWith("BitPOS_") selects twelve of these fourteen.
		/// </summary>
		public const string BitPOS_CambiarModoDevolucionAutom = "BitPOS_CambiarModoDevolucionAutom";
		public const string BitPOS_CerrarCajaConEsperas = "BitPOS_CerrarCajaConEsperas";
		public const string BitPOS_PermitirFacturasEnEspera = "BitPOS_PermitirFacturasEnEspera";
		public const string BitPos_PermitirTraslados_a_CxC = "BitPos_PermitirTraslados_a_CxC";
		public const string BitPOS_PreferenciasPorEstacion = "BitPOS_PreferenciasPorEstacion";
		public const string BitPOS_RequiereTurno = "BitPOS_RequiereTurno";
		public const string BitPOS_SupervisarAperturaCajon = "BitPOS_SupervisarAperturaCajon";
		public const string BitPOS_SupervisarCancelarFacturaEnProceso = "BitPOS_SupervisarCancelarFacturaEnProceso";
		/// <summary>
		/// Writes "Cerrarfactura" with a lowercase f, while the entry above writes
		/// "CancelarFactura" with a capital. The case of each word must be copied from the entry
		/// itself, not inferred from its neighbours.
		/// </summary>
		public const string BitPOS_SupervisarCerrarfacturaEnProceso = "BitPOS_SupervisarCerrarfacturaEnProceso";
		public const string BitPOS_SupervisarDescarteProducto = "BitPOS_SupervisarDescarteProducto";
		public const string BitPOS_SupervisarDescuentos = "BitPOS_SupervisarDescuentos";
		public const string BitPOS_SupervisarDevolucion = "BitPOS_SupervisarDevolucion";
		public const string BitPOS_SupervisarTrasladoCxC = "BitPOS_SupervisarTrasladoCxC";
		public const string BitPosSupervisarCambioPrecio = "BitPosSupervisarCambioPrecio";
		/// <summary>
		/// Also starts with "BitPos", so a case-sensitive StartsWith("BitPos") matches this entry
		/// together with BitPos_PermitirTraslados_a_CxC and BitPosSupervisarCambioPrecio. A prefix
		/// test alone does not separate them.
		/// </summary>
		public const string BitPostLocalGTR = "BitPostLocalGTR";
		/// <summary>
		/// "BitProRateaFraccionDeMes" is a prefix of the next entry, which adds "DiasGracia". This
		/// is another pair that only exact equality distinguishes.
		/// </summary>
		public const string BitProRateaFraccionDeMes = "BitProRateaFraccionDeMes";
		public const string BitProRateaFraccionDeMesDiasGracia = "BitProRateaFraccionDeMesDiasGracia";
		public const string BitRecalcularComisionesAutomatico = "BitRecalcularComisionesAutomatico";
		public const string BitRecordarUltimoVehiculo = "BitRecordarUltimoVehiculo";
		public const string BitRentaActivos = "BitRentaActivos";
		public const string BitSeguimientoGestorTiempoReal = "BitSeguimientoGestorTiempoReal";
		public const string BitSepararFacturaDeRecaudo = "BitSepararFacturaDeRecaudo";
		public const string BitSerializarAutomatico = "BitSerializarAutomatico";
		/// <summary>
		/// "BitSMS_Habilitar" has an underscore and "BitSMSUsaGateway" has none. The SMS names also
		/// recur under IntSMS_ and StrSMS_/StrSMSGateway, with the same mix of forms.
		/// </summary>
		public const string BitSMS_Habilitar = "BitSMS_Habilitar";
		public const string BitSMSUsaGateway = "BitSMSUsaGateway";
		public const string BitSugerirCambioPrecioCompras = "BitSugerirCambioPrecioCompras";
		public const string BitSugerirUltimoCostoCompras = "BitSugerirUltimoCostoCompras";
		public const string BitUsarHtmlParaImprimirHistoria = "BitUsarHtmlParaImprimirHistoria";
		public const string BitUsarModeloContableDerecaudo = "BitUsarModeloContableDerecaudo";
		public const string BitUsarRutaEstandarImagenesProductos = "BitUsarRutaEstandarImagenesProductos";
		public const string BitUsarTasaInteresGlobal = "BitUsarTasaInteresGlobal";
		public const string BitUsarVendedorAsociadoAlLogin = "BitUsarVendedorAsociadoAlLogin";
		public const string BitUsuarioUnicoPorMesa = "BitUsuarioUnicoPorMesa";
		public const string BitVerSoloHistoriasFirmadas = "BitVerSoloHistoriasFirmadas";
		public const string BitVldCtasContabVsPucReglamentario = "BitVldCtasContabVsPucReglamentario";
		/// <summary>
		/// This is the first entry without a type-style prefix. Its relatives
		/// ServicioExternoBusquedaTercerosMethod, ServicioExternoBusquedaTercerosParametro and
		/// ServicioExternoBusquedaTercerosUrl sit far below because of the alphabetical order.
		/// </summary>
		public const string BuscarTerceroEnServicioExterno = "BuscarTerceroEnServicioExterno";
		public const string CambioPrecioBasadoEnListas = "CambioPrecioBasadoEnListas";
		public const string CargarItemsCVGPorDefecto = "CargarItemsCVGPorDefecto";
		public const string CarteraEvvaRexInicializada = "CarteraEvvaRexInicializada";
		/// <summary>
		/// Like AesPrivateKey, this holds only its own 12-character name, not any private value.
		/// </summary>
		public const string ClavePrivada = "ClavePrivada";
		public const string CobrarGastosSoloCuotasCumplenDiasMoraGastos = "CobrarGastosSoloCuotasCumplenDiasMoraGastos";
		public const string ComentariosFactura = "ComentariosFactura";
		public const string ConsecutivoCasoMantenimiento = "ConsecutivoCasoMantenimiento";
		/// <summary>
		/// The value is spelled "Orde", exactly as in the identifier. Text compared with it must
		/// match that spelling letter for letter.
		/// </summary>
		public const string ConservarOrdeFacturaAlImprimir = "ConservarOrdeFacturaAlImprimir";
		public const string ControlCupoCreditoEnPos = "ControlCupoCreditoEnPos";
		/// <summary>
		/// Holds only the word "CryptToken"; no token data lives in this class.
		/// </summary>
		public const string CryptToken = "CryptToken";
		public const string DatFechaCorroboraPrecios = "DatFechaCorroboraPrecios";
		/// <summary>
		/// "DatFechacrea" has a lowercase c, unlike the capitalised words in the two Dat entries
		/// around it, and an ordinal comparison is sensitive to that letter.
		/// </summary>
		public const string DatFechacrea = "DatFechacrea";
		public const string DatFechaInicioOperaciones = "DatFechaInicioOperaciones";
		public const string DiaCorteFacturacionESP = "DiaCorteFacturacionESP";
		public const string DiasMoraGastosCobranza = "DiasMoraGastosCobranza";
		public const string DigitosGuiaIdentificaAerolinea = "DigitosGuiaIdentificaAerolinea";
		public const string DireccionFiscal = "DireccionFiscal";
		public const string DocumentosMarcadosCarteraEvvaRex = "DocumentosMarcadosCarteraEvvaRex";
		/// <summary>
		/// "ECommerceCMSApiURL" and "ECommerceIntegrationURL" end in capital "URL", while other
		/// families in the list end in "Url", as in ServicioExternoBusquedaTercerosUrl. The case
		/// differs between families.
		/// </summary>
		public const string ECommerceCMSApiURL = "ECommerceCMSApiURL";
		public const string ECommerceCMSUser = "ECommerceCMSUser";
		/// <summary>
		/// This and the ECommerceSecret and ECommerceToken entries below contain only their own
		/// names, so replacing a value here would rename the entry, not change any credential.
		/// </summary>
		public const string ECommerceCMSUserPassword = "ECommerceCMSUserPassword";
		public const string ECommerceIntegrationId = "ECommerceIntegrationId";
		public const string ECommerceIntegrationURL = "ECommerceIntegrationURL";
		public const string ECommerceItemSincronizados = "ECommerceItemSincronizados";
		public const string ECommerceListaPrecios = "ECommerceListaPrecios";
		public const string ECommerceProductImageHeight = "ECommerceProductImageHeight";
		public const string ECommerceProductImageWidth = "ECommerceProductImageWidth";
		public const string ECommerceSecret = "ECommerceSecret";
		public const string ECommerceToken = "ECommerceToken";
		/// <summary>
		/// Follows the ECommerce block because, ignoring case, "es" sorts after "ec".
		/// </summary>
		public const string ESPHabilitado = "ESPHabilitado";
		public const string EtiquetaItemsAdmon = "EtiquetaItemsAdmon";
		public const string EtiquetaItemsSSPP = "EtiquetaItemsSSPP";
		public const string EtiquetaRegimenSimplificado = "EtiquetaRegimenSimplificado";
		public const string ExigirDireccionAlCrear = "ExigirDireccionAlCrear";
		/// <summary>
		/// The FACE_ block runs for thirty consecutive entries. A StartsWith("FACE_") test selects
		/// exactly those thirty, and it misses LockFaceSend, which contains "Face" only in the
		/// middle.
		/// </summary>
		public const string FACE_CantUvtReportAdquirienteExportaciones = "FACE_CantUvtReportAdquirienteExportaciones";
		public const string FACE_ClaveCertificado = "FACE_ClaveCertificado";
		public const string FACE_CustomizationID_TipoOperacion = "FACE_CustomizationID_TipoOperacion";
		/// <summary>
		/// Ends in "Guv", while FACE_NitEntidadControlGuvernamental and
		/// FACE_TipoDocControlGuvernamental use "Guvernamental". Each must be referenced in the
		/// exact form shown.
		/// </summary>
		public const string FACE_DigitoVerificacionNitEntidadControlGuv = "FACE_DigitoVerificacionNitEntidadControlGuv";
		public const string FACE_EmisorCertificado = "FACE_EmisorCertificado";
		public const string FACE_EnContingenciaDian = "FACE_EnContingenciaDian";
		public const string FACE_EnvioFacturasEnLote = "FACE_EnvioFacturasEnLote";
		public const string FACE_IdDelSoftware = "FACE_IdDelSoftware";
		public const string FACE_IdProveedorTecnologico = "FACE_IdProveedorTecnologico";
		public const string FACE_IdSetDePruebas = "FACE_IdSetDePruebas";
		public const string FACE_InternetStatusCheck = "FACE_InternetStatusCheck";
		/// <summary>
		/// Digits and underscores are part of the text. "FACE_LanguageISO_639_1" is 22 characters
		/// long, and every underscore must be present for an equality match.
		/// </summary>
		public const string FACE_LanguageISO_639_1 = "FACE_LanguageISO_639_1";
		public const string FACE_NitEntidadControlGuvernamental = "FACE_NitEntidadControlGuvernamental";
		public const string FACE_NombreDelSoftware = "FACE_NombreDelSoftware";
		public const string FACE_PostalZone = "FACE_PostalZone";
		public const string FACE_RegexpValidarAutorizacionFacDian = "FACE_RegexpValidarAutorizacionFacDian";
		public const string FACE_RolFirmante = "FACE_RolFirmante";
		public const string FACE_RutaCertificado = "FACE_RutaCertificado";
		public const string FACE_SoftwarePin = "FACE_SoftwarePin";
		public const string FACE_SoftwareProviderId = "FACE_SoftwareProviderId";
		public const string FACE_SoftwareProviderIdDv = "FACE_SoftwareProviderIdDv";
		public const string FACE_TipoDocControlGuvernamental = "FACE_TipoDocControlGuvernamental";
		public const string FACE_TipoDocumentoSoftwareProvider = "FACE_TipoDocumentoSoftwareProvider";
		public const string FACE_UnAdjuntoPorCorreo = "FACE_UnAdjuntoPorCorreo";
		/// <summary>
		/// "FACE_UrlBaseQrCode" is a prefix of the next entry, which appends "Habilitacion". In the
		/// following pair, the distinguishing "Hab" sits in the middle of the name instead, so no
		/// prefix relation exists there.
		/// </summary>
		public const string FACE_UrlBaseQrCode = "FACE_UrlBaseQrCode";
		public const string FACE_UrlBaseQrCodeHabilitacion = "FACE_UrlBaseQrCodeHabilitacion";
		public const string FACE_UrlServiceEndPoint = "FACE_UrlServiceEndPoint";
		public const string FACE_UrlServiceHabEndPoint = "FACE_UrlServiceHabEndPoint";
		public const string FACE_ValorUVT = "FACE_ValorUVT";
		public const string FACE_ZonaHoraria = "FACE_ZonaHoraria";
		/// <summary>
		/// Sorts after the FACE_ block because both start with "face" when case is ignored, and the
		/// underscore is ordered before the letter b. InstagramAccount and TwitterAccount, with the
		/// same Account ending, appear further down.
		/// </summary>
		public const string FacebookAccount = "FacebookAccount";
		public const string FactorRedondeoFinalImpuestos = "FactorRedondeoFinalImpuestos";
		public const string FactorRedondeoPrecioSugeridoCompras = "FactorRedondeoPrecioSugeridoCompras";
		public const string FacturarAlCheckIn = "FacturarAlCheckIn";
		public const string FacturasPagina = "FacturasPagina";
		/// <summary>
		/// The rounding-related names are scattered across FactorRedondeo..., ForzarRedondeo...,
		/// FuncionDeRedondeo..., IdMetodoRedondeo, MetodoRedondeoCuotaCuentaCorriente and
		/// RedondearCuotaA, because each sorts by its first word.
		/// </summary>
		public const string ForzarRedondeoFinalImpuestos = "ForzarRedondeoFinalImpuestos";
		public const string FuncionDeRedondeoCambioPrecioCompras = "FuncionDeRedondeoCambioPrecioCompras";
		public const string GrpcServer = "GrpcServer";
		public const string HabilitarCuentasEnParticipacion = "HabilitarCuentasEnParticipacion";
		public const string HabilitarMantenimientoReparacion = "HabilitarMantenimientoReparacion";
		public const string HotelIntervaloChequeoVencCheckOut = "HotelIntervaloChequeoVencCheckOut";
		public const string IdDocumentoCertificadoFitoSanitario = "IdDocumentoCertificadoFitoSanitario";
		public const string IdDriverContable = "IdDriverContable";
		/// <summary>
		/// The text is spelled "Eqtiqueta", while the next entries use "Etiqueta". A name assembled
		/// from the word "Etiqueta" will not equal this value.
		/// </summary>
		public const string IdEqtiquetaTarjetaPropiedad = "IdEqtiquetaTarjetaPropiedad";
		public const string IdEtiquetaCompraVentaGanado = "IdEtiquetaCompraVentaGanado";
		public const string IdEtiquetaControlFitoSanitario = "IdEtiquetaControlFitoSanitario";
		public const string IdEtiquetaOtrosCostosCVG = "IdEtiquetaOtrosCostosCVG";
		public const string IdFormatoCartaResponsabilidadTemperatura = "IdFormatoCartaResponsabilidadTemperatura";
		/// <summary>
		/// The IdItem entries run through IdItemInteresMora. Ordering is by the word after
		/// "IdItem", so Ajuste comes before Descuento, Gastos, Impuesto and Interes.
		/// </summary>
		public const string IdItemAjusteAlPeso = "IdItemAjusteAlPeso";
		public const string IdItemDescuentoCC = "IdItemDescuentoCC";
		public const string IdItemGastosCobranza = "IdItemGastosCobranza";
		public const string IdItemImpuestoBolsas = "IdItemImpuestoBolsas";
		public const string IdItemInteresMora = "IdItemInteresMora";
		public const string IdMetodoRedondeo = "IdMetodoRedondeo";
		public const string IdReporteInventarioActualConsignacion = "IdReporteInventarioActualConsignacion";
		public const string IdTipoEventoCambioNit = "IdTipoEventoCambioNit";
		public const string IdTipoEventoInactivarItemCBC = "IdTipoEventoInactivarItemCBC";
		public const string IdTipoPiezaOdontograma = "IdTipoPiezaOdontograma";
		public const string IdUltimoRegistroHotel = "IdUltimoRegistroHotel";
		public const string IgnorarReglaClasificarCostoGasto = "IgnorarReglaClasificarCostoGasto";
		public const string ImplementarUMConsumo = "ImplementarUMConsumo";
		public const string ImpoConsumoLicoresAfectaBaseIvaEnVentas = "ImpoConsumoLicoresAfectaBaseIvaEnVentas";
		public const string ImpresoraFoodChecker = "ImpresoraFoodChecker";
		public const string InactivarTerceroSiContratoFinaliza = "InactivarTerceroSiContratoFinaliza";
		public const string InstagramAccount = "InstagramAccount";
		/// <summary>
		/// This is the longest single name in the Int block, at 52 characters. It embeds
		/// "IntIdmovimiento" with a lowercase m, as IntIdmovimientoInvProduccion does, while
		/// IntIdMovimientoInv_PorDefectoRecaudo and the two PlanSepare entries use a capital M.
		/// </summary>
		public const string Int_OP_IntIdmovimientoInvTrasladoProceso_a_Terminado = "Int_OP_IntIdmovimientoInvTrasladoProceso_a_Terminado";
		public const string IntAltoBotonesDispMoviles = "IntAltoBotonesDispMoviles";
		public const string IntAproximarHoraInicioCita = "IntAproximarHoraInicioCita";
		public const string IntBaseAplicableIntereseDeMora = "IntBaseAplicableIntereseDeMora";
		public const string IntCodBarrCmpto_DecimalesValor = "IntCodBarrCmpto_DecimalesValor";
		public const string IntCodBarrCmpto_DigitosIdProducto = "IntCodBarrCmpto_DigitosIdProducto";
		public const string IntDiasGraciaAntesDeCorte = "IntDiasGraciaAntesDeCorte";
		/// <summary>
		/// The IntDigitos entries come in pairs in which the second name appends "Heredables" to
		/// the first: Clase, Grupo and Linea. The first name of each pair is a prefix of the
		/// second.
		/// </summary>
		public const string IntDigitosClase = "IntDigitosClase";
		public const string IntDigitosClaseHeredables = "IntDigitosClaseHeredables";
		public const string IntDigitosGrupo = "IntDigitosGrupo";
		public const string IntDigitosGrupoHeredables = "IntDigitosGrupoHeredables";
		public const string IntDigitosLinea = "IntDigitosLinea";
		public const string IntDigitosLineaHeredables = "IntDigitosLineaHeredables";
		public const string IntDigitosReferencia = "IntDigitosReferencia";
		/// <summary>
		/// The singular "Digito" sorts after every "Digitos" entry because, ignoring case, s
		/// precedes v in the character that follows.
		/// </summary>
		public const string IntDigitoVerificacion = "IntDigitoVerificacion";
		public const string IntEstadoCitaAlAnularFactura = "IntEstadoCitaAlAnularFactura";
		public const string IntHoraCierreFechaAutomatico = "IntHoraCierreFechaAutomatico";
		/// <summary>
		/// "IntIdBodegaPlanSepare".StartsWith("IntIdBodega") is true, but for "IntIdbodegaEmpresa"
		/// the same ordinal test is false because of its lowercase b. A case-insensitive test would
		/// match both.
		/// </summary>
		public const string IntIdBodega = "IntIdBodega";
		public const string IntIdbodegaEmpresa = "IntIdbodegaEmpresa";
		public const string IntIdBodegaPlanSepare = "IntIdBodegaPlanSepare";
		public const string IntIdCajaLiquidarMensajeros = "IntIdCajaLiquidarMensajeros";
		/// <summary>
		/// Writes "Intid" with a lowercase i. The entry still sorts among the IntId names only
		/// because the order ignores case.
		/// </summary>
		public const string IntidCapturaDocumentoReferenciaVentas = "IntidCapturaDocumentoReferenciaVentas";
		/// <summary>
		/// The IntIdConceptoTransaccional names mix forms: "_POS" and "_Traslados" carry an
		/// underscore, while "Compras" and "Ventas" are joined directly. The underscore entries
		/// sort first.
		/// </summary>
		public const string IntIdConceptoTransaccional_POS = "IntIdConceptoTransaccional_POS";
		public const string IntIdConceptoTransaccional_Traslados = "IntIdConceptoTransaccional_Traslados";
		public const string IntIdConceptoTransaccionalCompras = "IntIdConceptoTransaccionalCompras";
		public const string IntIdConceptoTransaccionalVentas = "IntIdConceptoTransaccionalVentas";
		public const string IntIdDocumentoPorDefecto_DocumentoReferenciaCompras = "IntIdDocumentoPorDefecto_DocumentoReferenciaCompras";
		public const string IntIdEmpresa = "IntIdEmpresa";
		public const string IntIdInterfaseItemsTouchMobiles = "IntIdInterfaseItemsTouchMobiles";
		public const string IntIdListaComisionesDistribuidor = "IntIdListaComisionesDistribuidor";
		public const string IntIdListaPreciosSistema = "IntIdListaPreciosSistema";
		public const string IntIdListaVentasPorDefecto = "IntIdListaVentasPorDefecto";
		public const string IntIdMetodoAsignacionTurnos = "IntIdMetodoAsignacionTurnos";
		public const string IntIdModeloCapturaPedidosVenta = "IntIdModeloCapturaPedidosVenta";
		public const string IntIdModuloFactura = "IntIdModuloFactura";
		public const string IntIdModuloRemision = "IntIdModuloRemision";
		public const string IntIdModuloRupturas = "IntIdModuloRupturas";
		/// <summary>
		/// "IntIdMoneda" is a prefix of "IntIdMonedaChequear", so only exact equality distinguishes
		/// the base entry from the longer one.
		/// </summary>
		public const string IntIdMoneda = "IntIdMoneda";
		public const string IntIdMonedaChequear = "IntIdMonedaChequear";
		public const string IntIdMovimientoInv_PorDefectoRecaudo = "IntIdMovimientoInv_PorDefectoRecaudo";
		public const string IntIdMovimientoInvPlanSepare = "IntIdMovimientoInvPlanSepare";
		public const string IntIdMovimientoInvPlanSepareFacturar = "IntIdMovimientoInvPlanSepareFacturar";
		public const string IntIdmovimientoInvProduccion = "IntIdmovimientoInvProduccion";
		public const string IntIdPlantillaTurnoAsociada = "IntIdPlantillaTurnoAsociada";
		public const string IntIdPuc = "IntIdPuc";
		public const string IntIdTipoIdentificacion = "IntIdTipoIdentificacion";
		public const string IntIdUM_ControlDeAcceso = "IntIdUM_ControlDeAcceso";
		public const string IntIdUmPeriodoAlquilerBase = "IntIdUmPeriodoAlquilerBase";
		public const string IntListaPreciosPredeterminada = "IntListaPreciosPredeterminada";
		public const string IntMetodoCalculoHorasExtras = "IntMetodoCalculoHorasExtras";
		public const string IntMetodoCalculoPrecioVenta = "IntMetodoCalculoPrecioVenta";
		public const string IntMetodoCierreFechas = "IntMetodoCierreFechas";
		public const string IntMinutosGraciaCheckOut = "IntMinutosGraciaCheckOut";
		public const string IntModoAproximarPropina = "IntModoAproximarPropina";
		public const string IntModoRecargo = "IntModoRecargo";
		/// <summary>
		/// Holds three underscores, in "IntNm_ProporcionTiempo_In_Out", all of which are part of
		/// the value.
		/// </summary>
		public const string IntNm_ProporcionTiempo_In_Out = "IntNm_ProporcionTiempo_In_Out";
		public const string IntNumeroDiasMes = "IntNumeroDiasMes";
		/// <summary>
		/// The text is spelled "Legalziar" exactly. Comparing it with a differently spelled word
		/// gives false.
		/// </summary>
		public const string IntNumeroDiasParaLegalziarPlanSepare = "IntNumeroDiasParaLegalziarPlanSepare";
		/// <summary>
		/// This entry and IntOTBR_HorarioBar_MismoDiaHasta write "Bar", while
		/// IntOTBR_HorarioBAr_Hasta writes "BAr". The three horario entries therefore do not share
		/// a single case-sensitive stem.
		/// </summary>
		public const string IntOTBR_HorarioBar_Desde = "IntOTBR_HorarioBar_Desde";
		public const string IntOTBR_HorarioBAr_Hasta = "IntOTBR_HorarioBAr_Hasta";
		public const string IntOTBR_HorarioBar_MismoDiaHasta = "IntOTBR_HorarioBar_MismoDiaHasta";
		public const string IntOTBR_NivelesCapturaItem = "IntOTBR_NivelesCapturaItem";
		public const string IntOTBR_NumPromedioPersonasXMesa = "IntOTBR_NumPromedioPersonasXMesa";
		public const string IntOTBR_QuickList_NumeroItems = "IntOTBR_QuickList_NumeroItems";
		public const string IntOTBR_QuickList_NumeroMesesEstadistica = "IntOTBR_QuickList_NumeroMesesEstadistica";
		public const string IntOTBR_QuickListOrder = "IntOTBR_QuickListOrder";
		public const string IntOtbrAutoServicioTurnoActual = "IntOtbrAutoServicioTurnoActual";
		public const string IntOtbrAutoServicioTurnoMaximo = "IntOtbrAutoServicioTurnoMaximo";
		public const string IntPorcentajeArrastreEmbalaje = "IntPorcentajeArrastreEmbalaje";
		public const string IntRetenedorFuente = "IntRetenedorFuente";
		public const string IntRetenedorImpuestos = "IntRetenedorImpuestos";
		/// <summary>
		/// Spelled "Retrazo" and ending in capital "GTR", matching BitPostLocalGTR but not
		/// BitOnlyPostLocalGtr.
		/// </summary>
		public const string IntRetrazoEmisionMensajesGTR = "IntRetrazoEmisionMensajesGTR";
		public const string IntSMS_Delay = "IntSMS_Delay";
		public const string IntSMS_MaxChars = "IntSMS_MaxChars";
		/// <summary>
		/// The Smtp names fall into three places: IntSmtp_Port here, Smtp_EnableSSL with no type
		/// prefix, and four StrSmtp_ entries. A search by one prefix finds only one of these
		/// groups.
		/// </summary>
		public const string IntSmtp_Port = "IntSmtp_Port";
		public const string IntTipoCosto = "IntTipoCosto";
		public const string IntTipodeComision = "IntTipodeComision";
		public const string IntTipoOdontograma = "IntTipoOdontograma";
		public const string IntVencimientosParaCorteDefinitivo = "IntVencimientosParaCorteDefinitivo";
		public const string IntVencimientosParaSuspension = "IntVencimientosParaSuspension";
		public const string ItemComisionCompraVentaGanado = "ItemComisionCompraVentaGanado";
		public const string ItemFleteCompraVentaGanado = "ItemFleteCompraVentaGanado";
		public const string ItemNotaPorAplicarDevCompras = "ItemNotaPorAplicarDevCompras";
		public const string ItemNotaPorAplicarDevVentas = "ItemNotaPorAplicarDevVentas";
		public const string ItemReconexion = "ItemReconexion";
		public const string JuntarRelacionados = "JuntarRelacionados";
		public const string LimitarBusquedaItemsACarta = "LimitarBusquedaItemsACarta";
		public const string LimitarCortesPorValor = "LimitarCortesPorValor";
		public const string LimitarCortesPorValorFactor = "LimitarCortesPorValorFactor";
		public const string ListaPreciosLabels = "ListaPreciosLabels";
		public const string LockFaceSend = "LockFaceSend";
		public const string MarcaEspecialFacturaESP = "MarcaEspecialFacturaESP";
		public const string MargenErrorRecogeVsPlanta = "MargenErrorRecogeVsPlanta";
		public const string MaterialesOrdenTrabajo = "MaterialesOrdenTrabajo";
		public const string MetodoGeneracionCP = "MetodoGeneracionCP";
		public const string MetodoRedondeoCuotaCuentaCorriente = "MetodoRedondeoCuotaCuentaCorriente";
		public const string ModoCompatibilidadCarteraMerlin = "ModoCompatibilidadCarteraMerlin";
		public const string ModoEvvaRex = "ModoEvvaRex";
		public const string NoFacSuspendidosMes = "NoFacSuspendidosMes";
		public const string NombreComercial = "NombreComercial";
		public const string NoPreguntarValorPagarDomicilios = "NoPreguntarValorPagarDomicilios";
		/// <summary>
		/// The two Num_OP_ entries embed "NumIdConcepto" after the prefix. They sort ahead of
		/// NumBaseResiduoAporte because the underscore precedes letters.
		/// </summary>
		public const string Num_OP_NumIdConceptoConstanteCIF = "Num_OP_NumIdConceptoConstanteCIF";
		public const string Num_OP_NumIdConceptoConstanteMO = "Num_OP_NumIdConceptoConstanteMO";
		public const string NumBaseResiduoAporte = "NumBaseResiduoAporte";
		/// <summary>
		/// The NumCapturaItm_ entries come in Max/Min pairs for Cbarr, Item and Refer. Max sorts
		/// before Min because, ignoring case, a precedes i.
		/// </summary>
		public const string NumCapturaItm_LongCbarrMax = "NumCapturaItm_LongCbarrMax";
		public const string NumCapturaItm_LongCbarrMin = "NumCapturaItm_LongCbarrMin";
		public const string NumCapturaItm_LongItemMax = "NumCapturaItm_LongItemMax";
		public const string NumCapturaItm_LongItemMin = "NumCapturaItm_LongItemMin";
		public const string NumCapturaItm_LongReferMax = "NumCapturaItm_LongReferMax";
		public const string NumCapturaItm_LongReferMin = "NumCapturaItm_LongReferMin";
		public const string NumCiclosArrastrar = "NumCiclosArrastrar";
		public const string NumDecimalesImpuestoUnitario = "NumDecimalesImpuestoUnitario";
		public const string NumDiasCicloNomina = "NumDiasCicloNomina";
		public const string NumDiasLiquidarNominaAntes = "NumDiasLiquidarNominaAntes";
		public const string NumeroMaximoCuotas = "NumeroMaximoCuotas";
		/// <summary>
		/// These four names differ in two places, Fin/Ini and Pos/Pre; for example,
		/// "NumFraccionTiempoFinRedondearPos" and "NumFraccionTiempoIniRedondearPre" differ in
		/// both. A reference must get both parts right.
		/// </summary>
		public const string NumFraccionTiempoFinRedondearPos = "NumFraccionTiempoFinRedondearPos";
		public const string NumFraccionTiempoFinRedondearPre = "NumFraccionTiempoFinRedondearPre";
		public const string NumFraccionTiempoIniRedondearPos = "NumFraccionTiempoIniRedondearPos";
		public const string NumFraccionTiempoIniRedondearPre = "NumFraccionTiempoIniRedondearPre";
		public const string NumHorasOrdinariasDiarias = "NumHorasOrdinariasDiarias";
		/// <summary>
		/// The underscore in "NumIdConcepto_CreditosPOS" places it ahead of
		/// NumIdConceptoAnticiposPedidos, although "C" would otherwise follow "A".
		/// </summary>
		public const string NumIdConcepto_CreditosPOS = "NumIdConcepto_CreditosPOS";
		public const string NumIdConceptoAnticiposPedidos = "NumIdConceptoAnticiposPedidos";
		public const string NumIdConceptoAnticiposPlanSepare = "NumIdConceptoAnticiposPlanSepare";
		public const string NumIdConceptoAprovechamientos = "NumIdConceptoAprovechamientos";
		public const string NumIdConceptoDefectoCalendario = "NumIdConceptoDefectoCalendario";
		public const string NumIdConceptoDescuentoPieFac = "NumIdConceptoDescuentoPieFac";
		public const string NumIdConceptoEmpaqueStandar = "NumIdConceptoEmpaqueStandar";
		public const string NumIdConceptoInteresGlobal = "NumIdConceptoInteresGlobal";
		public const string NumIdConceptoOperario = "NumIdConceptoOperario";
		public const string NumIdConceptoPropina = "NumIdConceptoPropina";
		public const string NumIdConceptoRecargoCheckOut = "NumIdConceptoRecargoCheckOut";
		public const string NumIdConceptoTransPlanSepare = "NumIdConceptoTransPlanSepare";
		public const string NumIdEscenarioInterfaseContable = "NumIdEscenarioInterfaseContable";
		public const string NumIdEscenarioInterfaseContableNits = "NumIdEscenarioInterfaseContableNits";
		public const string NumIdPlantillaTercero = "NumIdPlantillaTercero";
		/// <summary>
		/// The value keeps "HoraHordinaria" and both underscores exactly, within 53 characters, so
		/// any matching text must reproduce them.
		/// </summary>
		public const string NumIdSubConceptoNomina_HoraHordinaria_ControlDeAcceso = "NumIdSubConceptoNomina_HoraHordinaria_ControlDeAcceso";
		public const string NumIdTerceroAutoConsumos = "NumIdTerceroAutoConsumos";
		public const string NumIdTerceroVehiculos = "NumIdTerceroVehiculos";
		public const string NumIntervalChequeoTasks = "NumIntervalChequeoTasks";
		public const string NumLiveHelpHeight = "NumLiveHelpHeight";
		public const string NumLiveHelpWidth = "NumLiveHelpWidth";
		public const string NumOtbrAutoServicioIdtercero = "NumOtbrAutoServicioIdtercero";
		public const string NumPorc_ToleranciaCostosParaFijarPrecio = "NumPorc_ToleranciaCostosParaFijarPrecio";
		public const string NumPorcentajeRetencionImpuestos = "NumPorcentajeRetencionImpuestos";
		public const string NumPorcentajeUtilidadMinimo = "NumPorcentajeUtilidadMinimo";
		public const string NumRegistrosDia = "NumRegistrosDia";
		public const string NumTasaInteresMoraGlobal = "NumTasaInteresMoraGlobal";
		public const string NumTasaMaximaDesctoComercial = "NumTasaMaximaDesctoComercial";
		public const string NumTasaPropinaSugerida = "NumTasaPropinaSugerida";
		public const string NumTiempoEntreCitas = "NumTiempoEntreCitas";
		public const string NumTiempoMaximoBloqueoDocumento = "NumTiempoMaximoBloqueoDocumento";
		public const string NumTiempoMaximoHorasExtras = "NumTiempoMaximoHorasExtras";
		public const string NumTiempoMaximoRecargos = "NumTiempoMaximoRecargos";
		public const string NumTiempoMinimoHorasExtras = "NumTiempoMinimoHorasExtras";
		public const string NumTiempoMinimoRecargos = "NumTiempoMinimoRecargos";
		public const string NumTiempoMinimoRegistroTurno = "NumTiempoMinimoRegistroTurno";
		public const string NumTiempoParaCalcularHorasExtras = "NumTiempoParaCalcularHorasExtras";
		public const string NumValorFAR = "NumValorFAR";
		public const string NumValorMinimoFraParaAplicarDsctoComercial = "NumValorMinimoFraParaAplicarDsctoComercial";
		public const string ObligacionesTributariasSocioOculto = "ObligacionesTributariasSocioOculto";
		public const string ObteniendoRegistroHotel = "ObteniendoRegistroHotel";
		public const string OcultarCostoEnConsultaItems = "OcultarCostoEnConsultaItems";
		public const string OrdenDeImpresion = "OrdenDeImpresion";
		/// <summary>
		/// OwnerKey holds only its eight-character name, as ServiceToken further down does.
		/// </summary>
		public const string OwnerKey = "OwnerKey";
		public const string PeriodoAcumulacionMora = "PeriodoAcumulacionMora";
		public const string PermitirEgresoRecaudoVariosTerceros = "PermitirEgresoRecaudoVariosTerceros";
		public const string PermitirModificarEliminarCobranza = "PermitirModificarEliminarCobranza";
		public const string PermitirModificarEliminarIntereses = "PermitirModificarEliminarIntereses";
		public const string PermitirTelefonoComoIdentificacion = "PermitirTelefonoComoIdentificacion";
		public const string PlazoMaximoInstalacion = "PlazoMaximoInstalacion";
		/// <summary>
		/// The PosPrinting entries use "Pos" in mixed case with no Bit prefix.
		/// PosInvoicePrintingMode sorts first because, ignoring case, "posi" comes before "posp".
		/// </summary>
		public const string PosInvoicePrintingMode = "PosInvoicePrintingMode";
		public const string PosPrintingCantidadLength = "PosPrintingCantidadLength";
		public const string PosPrintingDecimalesCantidad = "PosPrintingDecimalesCantidad";
		public const string PosPrintingDecimalesMoneda = "PosPrintingDecimalesMoneda";
		public const string PosPrintingDetailFontSize = "PosPrintingDetailFontSize";
		public const string PosPrintingMonedaLength = "PosPrintingMonedaLength";
		public const string PosPrintingPaperWidthChars = "PosPrintingPaperWidthChars";
		public const string PosPrintingPrintRelatedMaterials = "PosPrintingPrintRelatedMaterials";
		public const string PosPrintingSubFooterFontSize = "PosPrintingSubFooterFontSize";
		public const string PosPrintingSubTitleFontSize = "PosPrintingSubTitleFontSize";
		public const string PosPrintingTitleFontSize = "PosPrintingTitleFontSize";
		/// <summary>
		/// The ProductImage size names here have ECommerce counterparts,
		/// ECommerceProductImageHeight and ECommerceProductImageWidth, sorted far above. Height
		/// sorts before Width in both groups.
		/// </summary>
		public const string ProductImageAppsHeight = "ProductImageAppsHeight";
		public const string ProductImageAppsWidth = "ProductImageAppsWidth";
		public const string ProductImageHeight = "ProductImageHeight";
		public const string ProductImageWidth = "ProductImageWidth";
		public const string PropiedadHorizontalHabilitado = "PropiedadHorizontalHabilitado";
		public const string RedondearCuotaA = "RedondearCuotaA";
		public const string RedondearDescuentoComercial = "RedondearDescuentoComercial";
		public const string RegExpBusqItems = "RegExpBusqItems";
		public const string RegistroIca = "RegistroIca";
		public const string RegistroProductor = "RegistroProductor";
		/// <summary>
		/// The four ReprocesoInv entries sort by their final word: Iniciado, RegistrosProcesados,
		/// Terminado and TotalRegistros.
		/// </summary>
		public const string ReprocesoInvIniciado = "ReprocesoInvIniciado";
		public const string ReprocesoInvRegistrosProcesados = "ReprocesoInvRegistrosProcesados";
		public const string ReprocesoInvTerminado = "ReprocesoInvTerminado";
		public const string ReprocesoInvTotalRegistros = "ReprocesoInvTotalRegistros";
		public const string RequerirTerceroAntesDeFacturarPos = "RequerirTerceroAntesDeFacturarPos";
		public const string RoomServicePermitido = "RoomServicePermitido";
		public const string RutaFisicaCloudDrive = "RutaFisicaCloudDrive";
		public const string Scroll = "Scroll";
		public const string ServerName = "ServerName";
		public const string ServiceToken = "ServiceToken";
		public const string ServicioExternoBusquedaTercerosMethod = "ServicioExternoBusquedaTercerosMethod";
		public const string ServicioExternoBusquedaTercerosParametro = "ServicioExternoBusquedaTercerosParametro";
		public const string ServicioExternoBusquedaTercerosUrl = "ServicioExternoBusquedaTercerosUrl";
		/// <summary>
		/// "SI_ItemCxC" is a prefix of the next three names, but not of SI_ItemCxP.
		/// StartsWith("SI_ItemCxC") therefore selects four entries.
		/// </summary>
		public const string SI_ItemCxC = "SI_ItemCxC";
		public const string SI_ItemCxCGastos = "SI_ItemCxCGastos";
		public const string SI_ItemCxCIntereses = "SI_ItemCxCIntereses";
		public const string SI_ItemCxCxAplicar = "SI_ItemCxCxAplicar";
		public const string SI_ItemCxP = "SI_ItemCxP";
		public const string Smtp_EnableSSL = "Smtp_EnableSSL";
		public const string SolicitandoAutoServicio = "SolicitandoAutoServicio";
		/// <summary>
		/// This entry writes "DefaultUser", while the next writes "DefaultuserPassword" with a
		/// lowercase u. SSRSIdDocComercialInvoice further down has no underscore, so
		/// StartsWith("SSRS_") selects seven of the eight SSRS names.
		/// </summary>
		public const string SSRS_DefaultUser = "SSRS_DefaultUser";
		public const string SSRS_DefaultuserPassword = "SSRS_DefaultuserPassword";
		public const string SSRS_LastCloudUpdate = "SSRS_LastCloudUpdate";
		public const string SSRS_LocalReportsPath = "SSRS_LocalReportsPath";
		public const string SSRS_ReportTest = "SSRS_ReportTest";
		public const string SSRS_ServerUrl = "SSRS_ServerUrl";
		public const string SSRS_ServiceUrl = "SSRS_ServiceUrl";
		public const string SSRSIdDocComercialInvoice = "SSRSIdDocComercialInvoice";
		public const string StrCodBarrCmpto_Identificador = "StrCodBarrCmpto_Identificador";
		public const string StrCodigoEAN = "StrCodigoEAN";
		public const string StrCodigoGeo = "StrCodigoGeo";
		public const string StrCodigoIPS = "StrCodigoIPS";
		public const string StrCodRecaudoModoIdentificar = "StrCodRecaudoModoIdentificar";
		public const string StrContexto = "StrContexto";
		public const string StrDireccion = "StrDireccion";
		/// <summary>
		/// The value is spelled "Dummie" exactly as in the identifier.
		/// </summary>
		public const string StrDummieDoc = "StrDummieDoc";
		/// <summary>
		/// "Stremail" is lowercase after "Str" and is a prefix of "StremailRepresentanteLegal". An
		/// ordinal StartsWith selects both, and "StrEmail" matches neither.
		/// </summary>
		public const string Stremail = "Stremail";
		public const string StremailRepresentanteLegal = "StremailRepresentanteLegal";
		public const string StrEstacionGestionaTasks = "StrEstacionGestionaTasks";
		public const string StrFax = "StrFax";
		public const string StrFormularioDespachos = "StrFormularioDespachos";
		public const string StrIdArchivoEncabezado = "StrIdArchivoEncabezado";
		public const string StrIdArchivoEncabezadoResumen = "StrIdArchivoEncabezadoResumen";
		public const string StrIdArchivoGaleriaGramas = "StrIdArchivoGaleriaGramas";
		public const string StrIdArchivoGaleriaGramasCampo = "StrIdArchivoGaleriaGramasCampo";
		public const string StrIdArchivoSeparadorHistoria = "StrIdArchivoSeparadorHistoria";
		public const string StrIdDocCartaResponsabilidad = "StrIdDocCartaResponsabilidad";
		public const string StrIdDocCartaResponsabilidadAerolinea = "StrIdDocCartaResponsabilidadAerolinea";
		public const string StrIdFormatoSeriales = "StrIdFormatoSeriales";
		public const string StrListaDescartesNombretercero = "StrListaDescartesNombretercero";
		public const string StrListaEstacionesRecaudan = "StrListaEstacionesRecaudan";
		public const string StrListaUbicacionesNoCalculanPropina = "StrListaUbicacionesNoCalculanPropina";
		public const string StrListaUbicacionesNoCapturanComensales = "StrListaUbicacionesNoCapturanComensales";
		public const string StrListaUbicacionesPedidoEnUnClick = "StrListaUbicacionesPedidoEnUnClick";
		public const string StrLiveHelpUrl = "StrLiveHelpUrl";
		/// <summary>
		/// The digit 2 is ordered before letters, so both StrLogo2Empresa entries come before
		/// StrLogoEmpresa. Each base name is also a prefix of its IdArchivo variant.
		/// </summary>
		public const string StrLogo2Empresa = "StrLogo2Empresa";
		public const string StrLogo2EmpresaIdArchivo = "StrLogo2EmpresaIdArchivo";
		public const string StrLogoEmpresa = "StrLogoEmpresa";
		public const string StrLogoEmpresaIdArchivo = "StrLogoEmpresaIdArchivo";
		public const string StrMetricaDemoraPedidos = "StrMetricaDemoraPedidos";
		public const string StrMetricaEventos = "StrMetricaEventos";
		public const string StrNit = "StrNit";
		/// <summary>
		/// "StrNitrepresentantelegal" is written entirely in lower case after "Nit", while
		/// StrRepresentanteLegal and StremailRepresentanteLegal capitalise both words.
		/// </summary>
		public const string StrNitrepresentantelegal = "StrNitrepresentantelegal";
		public const string StrNombreBDatosArchivos = "StrNombreBDatosArchivos";
		public const string StrNombreClaseContabilizadora = "StrNombreClaseContabilizadora";
		public const string StrNombreEmbalaje = "StrNombreEmbalaje";
		/// <summary>
		/// "StrRazonSocial" is a prefix of "StrRazonSocial2", so only exact equality tells them
		/// apart.
		/// </summary>
		public const string StrRazonSocial = "StrRazonSocial";
		public const string StrRazonSocial2 = "StrRazonSocial2";
		public const string StrRepresentanteLegal = "StrRepresentanteLegal";
		public const string StrRutaCintaTestigo = "StrRutaCintaTestigo";
		public const string StrRutaImagenesProductos = "StrRutaImagenesProductos";
		/// <summary>
		/// This is the only entry here containing a non-ASCII letter, the accented a in
		/// "Automáticos". Ordinal comparison treats the precomposed character and a base letter
		/// followed by a combining accent as different, so text from another source may need the
		/// same Unicode normalization to match.
		/// </summary>
		public const string StrSeparadorMensajesAutomáticos = "StrSeparadorMensajesAutomáticos";
		public const string StrSinonimoDireccionResidencia = "StrSinonimoDireccionResidencia";
		/// <summary>
		/// The StrSMS_ entries mix case after the underscore: "countryPrefix" and "senderID" start
		/// lowercase, while "PortName" and "PortSettings" start uppercase.
		/// </summary>
		public const string StrSMS_countryPrefix = "StrSMS_countryPrefix";
		public const string StrSMS_PortName = "StrSMS_PortName";
		public const string StrSMS_PortSettings = "StrSMS_PortSettings";
		public const string StrSMS_senderID = "StrSMS_senderID";
		/// <summary>
		/// Like StrSmtp_Password below, this holds only its own name and contains no password.
		/// </summary>
		public const string StrSMSGatewayPassword = "StrSMSGatewayPassword";
		public const string StrSMSGatewayRespuestaOk = "StrSMSGatewayRespuestaOk";
		public const string StrSMSGatewayURL = "StrSMSGatewayURL";
		public const string StrSMSGatewayUsuario = "StrSMSGatewayUsuario";
		public const string StrSmtp_MailFrom = "StrSmtp_MailFrom";
		public const string StrSmtp_Password = "StrSmtp_Password";
		public const string StrSmtp_Server = "StrSmtp_Server";
		public const string StrSmtp_User = "StrSmtp_User";
		/// <summary>
		/// "Strtelefono" has a lowercase t, matching the form of Stremail rather than the
		/// capitalised words used by StrFax and StrDireccion.
		/// </summary>
		public const string Strtelefono = "Strtelefono";
		public const string StrTipoObjetoBanderaEstadoMesa = "StrTipoObjetoBanderaEstadoMesa";
		public const string SystemVersion = "SystemVersion";
		public const string TasaGastosCobranza = "TasaGastosCobranza";
		public const string TasaUsuraCalculoMora = "TasaUsuraCalculoMora";
		public const string TiempoMaximoRecargoHotelCheckIn = "TiempoMaximoRecargoHotelCheckIn";
		public const string TipoContratoPredeterminado = "TipoContratoPredeterminado";
		public const string TipoDocCausacionAcopio = "TipoDocCausacionAcopio";
		/// <summary>
		/// The text uses "Tip" and not "Tipo". It sorts after TipoDocCausacionAcopio because,
		/// ignoring case, o precedes u.
		/// </summary>
		public const string TipUsuarioCrea = "TipUsuarioCrea";
		public const string TwitterAccount = "TwitterAccount";
		public const string UrlBusquedaImagenes = "UrlBusquedaImagenes";
		public const string UrlServicioLicenciamiento = "UrlServicioLicenciamiento";
		public const string UsarDireccionFacturacion = "UsarDireccionFacturacion";
		public const string ValorAdmonFijoPorInmueble = "ValorAdmonFijoPorInmueble";
		public const string ValorSSPPFijoPorInmueble = "ValorSSPPFijoPorInmueble";
		public const string VehiTipoDocRecobroMant = "VehiTipoDocRecobroMant";
		public const string VerificarCarteraAntesDeFinalizarContrato = "VerificarCarteraAntesDeFinalizarContrato";
		public const string VersionarArchivos = "VersionarArchivos";
		public const string VigenciaContrato = "VigenciaContrato";
		public const string VigenciaFitoSanitario = "VigenciaFitoSanitario";
		public const string WebSite = "WebSite";
		/// <summary>
		/// This is the last entry in the alphabetical order. A new name that sorts after
		/// "WhatsAppContactNumber" belongs below it.
		/// </summary>
		public const string WhatsAppContactNumber = "WhatsAppContactNumber";
	}
}
