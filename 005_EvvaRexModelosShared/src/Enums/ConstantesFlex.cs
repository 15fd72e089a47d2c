/*
 * Declares a flat catalog of string constants in which every value is exactly the text of its own
 * identifier, so ConstantesFlex.X always equals nameof(ConstantesFlex.X). The catalog has no
 * methods, no state and no initialization order. Callers name a member instead of typing the
 * literal. A mistyped member name then fails to compile, while the text produced is the same as
 * writing the literal by hand. Because each member is const, its text is copied into every
 * assembly that uses it when that assembly is compiled, so changing a value only reaches callers
 * once they are rebuilt.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Being static, the class cannot be instantiated or inherited, and members are reached as
    /// ConstantesFlex.Name. Being const, each member can appear in switch case labels and attribute
    /// arguments, which a static readonly field could not. The members are plain strings rather
    /// than an enum, so the type system does not limit a string parameter to this set: any text
    /// still compiles where one of these values is passed.
    /// </summary>
    public static class ConstantesFlex
    {
        /// <summary>
        /// The three ABH_QuickList_ entries have look-alikes further down under IntOTBR_, but the
        /// texts differ. "ABH_QuickList_Order" and "IntOTBR_QuickListOrder" differ in prefix and in
        /// the underscore before Order, so one never equals the other in an ordinal comparison.
        /// </summary>
        public const string ABH_QuickList_NumeroItems = "ABH_QuickList_NumeroItems";
        public const string ABH_QuickList_NumeroMesesEstadistica = "ABH_QuickList_NumeroMesesEstadistica";
        public const string ABH_QuickList_Order = "ABH_QuickList_Order";
        /// <summary>
        /// The lack of an underscore after ABH is part of the value, so "ABH_IdItemAnticipoReserva"
        /// would be a different string. Lower-cased, '_' (0x5F) sorts before 'i' (0x69), which is
        /// why the three ABH_ entries come first. Most of the file follows this case-insensitive
        /// alphabetical order.
        /// </summary>
        public const string ABHIdItemAnticipoReserva = "ABHIdItemAnticipoReserva";
        /// <summary>
        /// Like ClavePrivada and CryptToken further down, this constant holds only the eleven
        /// characters of its own name and carries no key material. Whatever it names is not
        /// produced or stored by this class.
        /// </summary>
        public const string AesPrivateKey = "AesPrivateKey";
        public const string AesPublicKey = "AesPublicKey";
        /// <summary>
        /// A prefix test such as StartsWith("Agente_MantenimientoBD_") matches exactly the eight
        /// entries that follow and not Agente_Inv_TamLoteActualizarUltimoCosto. A test on "Agente_"
        /// alone matches all nine.
        /// </summary>
        public const string Agente_Inv_TamLoteActualizarUltimoCosto = "Agente_Inv_TamLoteActualizarUltimoCosto";
        public const string Agente_MantenimientoBD_BackUpChunckSize = "Agente_MantenimientoBD_BackUpChunckSize";
        public const string Agente_MantenimientoBD_BackUpMetadata = "Agente_MantenimientoBD_BackUpMetadata";
        public const string Agente_MantenimientoBD_CantidadCopiasAConservar = "Agente_MantenimientoBD_CantidadCopiasAConservar";
        public const string Agente_MantenimientoBD_CuotaDiscoGB = "Agente_MantenimientoBD_CuotaDiscoGB";
        public const string Agente_MantenimientoBD_DiasConservarCopia = "Agente_MantenimientoBD_DiasConservarCopia";
        public const string Agente_MantenimientoBD_MinutosTimeOutCopiaAutomatica = "Agente_MantenimientoBD_MinutosTimeOutCopiaAutomatica";
        /// <summary>
        /// Use the spelling exactly as it stands. Any differently spelled text, even one letter
        /// apart, is a separate string, and ordinal equality against this member fails.
        /// </summary>
        public const string Agente_MantenimientoBD_RecuentdoFilas = "Agente_MantenimientoBD_RecuentdoFilas";
        public const string Agente_MantenimientoBD_RutaBackup = "Agente_MantenimientoBD_RutaBackup";
        /// <summary>
        /// Aiu_A, Aiu_I and Aiu_U differ only in their last character. A slip in that one letter
        /// inside a hand-written literal still compiles, whereas a wrong member name does not.
        /// </summary>
        public const string Aiu_A = "Aiu_A";
        public const string Aiu_I = "Aiu_I";
        public const string Aiu_IncluidoEnElPrecio = "Aiu_IncluidoEnElPrecio";
        public const string Aiu_U = "Aiu_U";
        public const string AllowUseReferenciaManyTimes = "AllowUseReferenciaManyTimes";
        public const string ArchivosMigradosFormato2020 = "ArchivosMigradosFormato2020";
        public const string AreaBaseCalculoSSPP = "AreaBaseCalculoSSPP";
        public const string AsignarPieDePaginaAObservaciones = "AsignarPieDePaginaAObservaciones";
        /// <summary>
        /// The three Bit_OP_ entries sit before BitActivarCuentaCorriente because, compared
        /// lower-cased, '_' (0x5F) comes before 'a' (0x61). The Bit, Int, Num, Str and Dat prefixes
        /// exist only in the names: every member is a string, and nothing here ties any of them to
        /// a boolean or numeric type.
        /// </summary>
        public const string Bit_OP_ControlarInventario_x_OP = "Bit_OP_ControlarInventario_x_OP";
        public const string Bit_OP_ManoDeObraAcumulable = "Bit_OP_ManoDeObraAcumulable";
        public const string Bit_OP_Trasladar_a_ProdTermAlCerrar = "Bit_OP_Trasladar_a_ProdTermAlCerrar";
        public const string Bit_TS_EmularEstacion = "Bit_TS_EmularEstacion";
        /// <summary>
        /// Exact comparisons against this group need the full text. Several Bit entries differ from
        /// others only by a suffix or by the case of one letter, as the entries below show.
        /// </summary>
        public const string BitActivarCuentaCorriente = "BitActivarCuentaCorriente";
        public const string BitActividadesSimultaneas = "BitActividadesSimultaneas";
        public const string BitActualizarCostoEstandar = "BitActualizarCostoEstandar";
        public const string BitActualizarPrecioPedidoEnRemision = "BitActualizarPrecioPedidoEnRemision";
        public const string BitActualizarPrecioRemisionEnFactura = "BitActualizarPrecioRemisionEnFactura";
        public const string BitAnalisisClasico = "BitAnalisisClasico";
        public const string BitAsumirImpuestosObsequios = "BitAsumirImpuestosObsequios";
        public const string BitAvisarTiempoSuperado = "BitAvisarTiempoSuperado";
        public const string BitBdArchivosExiste = "BitBdArchivosExiste";
        public const string BitBdArchivosMerlin = "BitBdArchivosMerlin";
        public const string BitBusquedaEstrictaDeProductos = "BitBusquedaEstrictaDeProductos";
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
        /// These three BitCodBarrCmpto_ entries share the stem "CodBarrCmpto_" with two
        /// IntCodBarrCmpto_ entries and one StrCodBarrCmpto_ entry further down. A substring test
        /// for "CodBarrCmpto_" finds all six, while StartsWith("BitCodBarrCmpto_") finds only these
        /// three.
        /// </summary>
        public const string BitCodBarrCmpto_DigitoVerifIncluido = "BitCodBarrCmpto_DigitoVerifIncluido";
        public const string BitCodBarrCmpto_ValorCantidad = "BitCodBarrCmpto_ValorCantidad";
        public const string BitCodBarrCmpto_ValorPrecio = "BitCodBarrCmpto_ValorPrecio";
        public const string BitCodificarAutomaticamente = "BitCodificarAutomaticamente";
        public const string BitConfirmarTransferenciaCajaMensajeros = "BitConfirmarTransferenciaCajaMensajeros";
        /// <summary>
        /// The lower-case c is part of the value. string.Equals("BitcontrolDeDemandaEstandar",
        /// "BitControlDeDemandaEstandar") is false, and it becomes true only with
        /// StringComparison.OrdinalIgnoreCase.
        /// </summary>
        public const string BitcontrolDeDemandaEstandar = "BitcontrolDeDemandaEstandar";
        public const string BitCorteAlVencimiento = "BitCorteAlVencimiento";
        /// <summary>
        /// This value starts with a lower-case b, as does bitPermitirIncumplirCitas. A
        /// case-sensitive StartsWith("Bit") passes over both, while StartsWith("Bit",
        /// StringComparison.OrdinalIgnoreCase) includes them. The entry sits after
        /// BitCorteAlVencimiento because "bitco" sorts before "bitcu" once lower-cased.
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
        /// BitImprimirComanda is a leading part of BitImprimirComandaFoodChecker. A StartsWith test
        /// on the shorter value also matches the longer one, so only exact equality tells the two
        /// apart.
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
        /// The lower-case l after Bit is part of the value. Lower-cased, "bitliar" sorts before
        /// "bitliq", which places the entry just before BitLiquidarFletesAutomaticamente.
        /// </summary>
        public const string BitliarAlMedio = "BitliarAlMedio";
        public const string BitLiquidarFletesAutomaticamente = "BitLiquidarFletesAutomaticamente";
        public const string BitLlevarFinanciacionAlDiferido = "BitLlevarFinanciacionAlDiferido";
        public const string BitLogisticaAcopio = "BitLogisticaAcopio";
        public const string BitLogisticaDistribucion = "BitLogisticaDistribucion";
        public const string BitLogisticaHotelHabilitada = "BitLogisticaHotelHabilitada";
        public const string BitLogisticaTallerSimple = "BitLogisticaTallerSimple";
        public const string BitManejarCodigosDeBarras = "BitManejarCodigosDeBarras";
        public const string BitModoDepuracion = "BitModoDepuracion";
        public const string BitModoSastrerias = "BitModoSastrerias";
        public const string BitMostrarOdontograma = "BitMostrarOdontograma";
        public const string BitNoArmarLios = "BitNoArmarLios";
        public const string BitNoCalcImpuestosVentas = "BitNoCalcImpuestosVentas";
        public const string BitNoCalcularImpuestosSobreObsequios = "BitNoCalcularImpuestosSobreObsequios";
        public const string BitNoPreguntarSiArrastraEmbalaje = "BitNoPreguntarSiArrastraEmbalaje";
        /// <summary>
        /// BitOnlyPostLocalGtr and BitPostLocalGTR are two distinct strings. Even with "Only"
        /// removed, the tails "Gtr" and "GTR" differ in case, so neither equals the other under
        /// ordinal comparison.
        /// </summary>
        public const string BitOnlyPostLocalGtr = "BitOnlyPostLocalGtr";
        public const string BitOrdenarNombrePorApellido = "BitOrdenarNombrePorApellido";
        /// <summary>
        /// Six entries begin with "BitOTBR_". BitOtbrAutoServicio differs in case and has no
        /// underscore, so a case-sensitive StartsWith("BitOTBR_") leaves it out. A case-insensitive
        /// substring test for "otbr" finds these six together with the Int and Num entries spelled
        /// "OTBR" or "Otbr".
        /// </summary>
        public const string BitOTBR_AutenticarFacturacion = "BitOTBR_AutenticarFacturacion";
        public const string BitOTBR_AutenticarPedidos = "BitOTBR_AutenticarPedidos";
        public const string BitOTBR_AutenticarRemision = "BitOTBR_AutenticarRemision";
        /// <summary>
        /// The capital A after the H is part of the value. "BitOTBR_HabilitarLogistica" would be a
        /// different string under ordinal comparison.
        /// </summary>
        public const string BitOTBR_HAbilitarLogistica = "BitOTBR_HAbilitarLogistica";
        public const string BitOTBR_Logistica_Domicilio = "BitOTBR_Logistica_Domicilio";
        public const string BitOTBR_Logistica_Mesa = "BitOTBR_Logistica_Mesa";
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
        /// <summary>
        /// BitPermitirDevolverCualquierItem is a leading part of the next entry. Checking with
        /// StartsWith or Contains against the shorter value also matches
        /// BitPermitirDevolverCualquierItemVentas, so equality is the only test that separates
        /// them.
        /// </summary>
        public const string BitPermitirDevolverCualquierItem = "BitPermitirDevolverCualquierItem";
        public const string BitPermitirDevolverCualquierItemVentas = "BitPermitirDevolverCualquierItemVentas";
        /// <summary>
        /// Lower-cased, this entry sorts between "bitpermitird" and "bitpermitiro", which is why it
        /// sits here despite its lower-case first letter. Case-sensitive comparisons must use the
        /// value exactly as written.
        /// </summary>
        public const string bitPermitirIncumplirCitas = "bitPermitirIncumplirCitas";
        public const string BitPermitirObsequios = "BitPermitirObsequios";
        public const string BitPermitirSepararSinAnticipo = "BitPermitirSepararSinAnticipo";
        public const string BitPermitirVehiculos = "BitPermitirVehiculos";
        /// <summary>
        /// The POS prefix appears in three spellings. A case-sensitive StartsWith("BitPOS_")
        /// matches the twelve BitPOS_ entries. It does not match BitPos_PermitirTraslados_a_CxC,
        /// whose prefix differs in case, or BitPosSupervisarCambioPrecio, which has no underscore.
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
        /// "Cerrarfactura" has a lower-case f, while the entry above has "CancelarFactura" with a
        /// capital F. Each value must be written with its own casing.
        /// </summary>
        public const string BitPOS_SupervisarCerrarfacturaEnProceso = "BitPOS_SupervisarCerrarfacturaEnProceso";
        public const string BitPOS_SupervisarDescarteProducto = "BitPOS_SupervisarDescarteProducto";
        public const string BitPOS_SupervisarDescuentos = "BitPOS_SupervisarDescuentos";
        public const string BitPOS_SupervisarDevolucion = "BitPOS_SupervisarDevolucion";
        public const string BitPOS_SupervisarTrasladoCxC = "BitPOS_SupervisarTrasladoCxC";
        public const string BitPosSupervisarCambioPrecio = "BitPosSupervisarCambioPrecio";
        public const string BitPostLocalGTR = "BitPostLocalGTR";
        /// <summary>
        /// BitProRateaFraccionDeMes is a leading part of BitProRateaFraccionDeMesDiasGracia. A
        /// prefix match on the first also catches the second.
        /// </summary>
        public const string BitProRateaFraccionDeMes = "BitProRateaFraccionDeMes";
        public const string BitProRateaFraccionDeMesDiasGracia = "BitProRateaFraccionDeMesDiasGracia";
        public const string BitRecalcularComisionesAutomatico = "BitRecalcularComisionesAutomatico";
        public const string BitRecordarUltimoVehiculo = "BitRecordarUltimoVehiculo";
        public const string BitRentaActivos = "BitRentaActivos";
        public const string BitSeguimientoGestorTiempoReal = "BitSeguimientoGestorTiempoReal";
        public const string BitSepararFacturaDeRecaudo = "BitSepararFacturaDeRecaudo";
        public const string BitSerializarAutomatico = "BitSerializarAutomatico";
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
        /// The ServicioExternoBusquedaTerceros entries further down put their words in a different
        /// order, so they share no prefix with this one. Grouping all of them needs a substring
        /// test such as Contains("Tercero"), which in turn also matches other entries such as
        /// NumIdPlantillaTercero.
        /// </summary>
        public const string BuscarTerceroEnServicioExterno = "BuscarTerceroEnServicioExterno";
        public const string Caja_UsarCajaAsociadaAlmedioDePago = "Caja_UsarCajaAsociadaAlmedioDePago";
        public const string CalculoImpoconsumoComprasComoComercializador = "CalculoImpoconsumoComprasComoComercializador";
        public const string CambioPrecioBasadoEnListas = "CambioPrecioBasadoEnListas";
        public const string CapturarEstadisticasEjecucion = "CapturarEstadisticasEjecucion";
        public const string CargarItemsCVGPorDefecto = "CargarItemsCVGPorDefecto";
        public const string CarteraBloquearVentasPorPlazoVencido = "CarteraBloquearVentasPorPlazoVencido";
        public const string CarteraEvvaRexInicializada = "CarteraEvvaRexInicializada";
        public const string CheckCertificateRevocation = "CheckCertificateRevocation";
        public const string ClavePrivada = "ClavePrivada";
        public const string CobrarGastosSoloCuotasCumplenDiasMoraGastos = "CobrarGastosSoloCuotasCumplenDiasMoraGastos";
        public const string ComentariosFactura = "ComentariosFactura";
        public const string ComprasImportarConceptoTransContado = "ComprasImportarConceptoTransContado";
        public const string ComprasImportarConceptoTransCredito = "ComprasImportarConceptoTransCredito";
        public const string ComprasImportExcelActualizarDescripcionItem = "ComprasImportExcelActualizarDescripcionItem";
        public const string ComprasImportExcelIgnorarNombreSiCoincideCodBarras = "ComprasImportExcelIgnorarNombreSiCoincideCodBarras";
        public const string ComprasImportExcelIncluirCodBarrasEnNombreCompuesto = "ComprasImportExcelIncluirCodBarrasEnNombreCompuesto";
        public const string ComprasImportExcelUsarNombreCompuesto = "ComprasImportExcelUsarNombreCompuesto";
        public const string ComprasImportFechaUltimaBusquedaMail = "ComprasImportFechaUltimaBusquedaMail";
        public const string ComprasImportMailDiasAtras = "ComprasImportMailDiasAtras";
        public const string ConceptoTransDevCompras = "ConceptoTransDevCompras";
        public const string ConceptoTransDevVentas = "ConceptoTransDevVentas";
        public const string ConsecutivoCasoMantenimiento = "ConsecutivoCasoMantenimiento";
        public const string ConservarOrdeFacturaAlImprimir = "ConservarOrdeFacturaAlImprimir";
        public const string ConsolidarUnRegistroPorItem = "ConsolidarUnRegistroPorItem";
        public const string ControlCupoCreditoEnPos = "ControlCupoCreditoEnPos";
        public const string ControlDocMostrarSectorYContrato = "ControlDocMostrarSectorYContrato";
        public const string CryptToken = "CryptToken";
        /// <summary>
        /// The three Dat entries show the case-insensitive order in use. "datfechaco", "datfechacr"
        /// and "datfechai" sort in that sequence, so DatFechacrea, with its lower-case c, falls
        /// between DatFechaCorroboraPrecios and DatFechaInicioOperaciones.
        /// </summary>
        public const string DatFechaCorroboraPrecios = "DatFechaCorroboraPrecios";
        public const string DatFechacrea = "DatFechacrea";
        public const string DatFechaInicioOperaciones = "DatFechaInicioOperaciones";
        public const string DecimalesEvaluarCambioCostoParaSugerirCambioPrecio = "DecimalesEvaluarCambioCostoParaSugerirCambioPrecio";
        public const string DiaCorteFacturacionESP = "DiaCorteFacturacionESP";
        public const string DiasMoraGastosCobranza = "DiasMoraGastosCobranza";
        public const string DigitosGuiaIdentificaAerolinea = "DigitosGuiaIdentificaAerolinea";
        public const string DireccionFiscal = "DireccionFiscal";
        public const string DocumentosMarcadosCarteraEvvaRex = "DocumentosMarcadosCarteraEvvaRex";
        /// <summary>
        /// StartsWith("ECommerce") matches exactly the eleven entries from here through
        /// ECommerceToken. Those whose names mention a password, secret or token still hold only
        /// their own name as text.
        /// </summary>
        public const string ECommerceCMSApiURL = "ECommerceCMSApiURL";
        public const string ECommerceCMSUser = "ECommerceCMSUser";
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
        /// EmailOautAppId and EmailOautCache are spelled "Oaut", while EmailOauthDirId is spelled
        /// "Oauth". StartsWith("EmailOauth") therefore matches only EmailOauthDirId, and
        /// StartsWith("EmailOaut") matches all three.
        /// </summary>
        public const string EmailGmailApiInfo = "EmailGmailApiInfo";
        public const string EmailGmailAppName = "EmailGmailAppName";
        public const string EmailOautAppId = "EmailOautAppId";
        public const string EmailOautCache = "EmailOautCache";
        public const string EmailOauthDirId = "EmailOauthDirId";
        public const string EmailPermitirAutoEnviarse = "EmailPermitirAutoEnviarse";
        /// <summary>
        /// SMTP is written in several casings across the file: EmailSMTP, IntSmtp_, Smtp_ and
        /// StrSmtp_. A case-sensitive search for "Smtp" misses the two EmailSMTP entries. A search
        /// with StringComparison.OrdinalIgnoreCase finds all of them.
        /// </summary>
        public const string EmailSMTPAlterantePort = "EmailSMTPAlterantePort";
        public const string EmailSMTPUsarPuertoAlterno = "EmailSMTPUsarPuertoAlterno";
        public const string EnComprasLlevarImpuestoSaludableAlCosto = "EnComprasLlevarImpuestoSaludableAlCosto";
        public const string ESPHabilitado = "ESPHabilitado";
        public const string EtiquetaItemsAdmon = "EtiquetaItemsAdmon";
        public const string EtiquetaItemsSSPP = "EtiquetaItemsSSPP";
        public const string EtiquetaRegimenSimplificado = "EtiquetaRegimenSimplificado";
        public const string ExigirDireccionAlCrear = "ExigirDireccionAlCrear";
        public const string ExigirEmailAlCrear = "ExigirEmailAlCrear";
        public const string ExportacionesIdFlujoPedidos = "ExportacionesIdFlujoPedidos";
        /// <summary>
        /// The 53 entries from here through FACE_ZonaHoraria all begin with "FACE_". The constant
        /// after WhatsAppContactNumber begins "Face_" instead. A case-sensitive StartsWith("FACE_")
        /// returns 53 matches, and StartsWith("FACE_", StringComparison.OrdinalIgnoreCase) returns
        /// 54.
        /// </summary>
        public const string FACE_AnexoTecnico = "FACE_AnexoTecnico";
        public const string FACE_BuzonesQueNoSeNotificanPorCorreo = "FACE_BuzonesQueNoSeNotificanPorCorreo";
        public const string FACE_CantUvtReportAdquirienteExportaciones = "FACE_CantUvtReportAdquirienteExportaciones";
        public const string FACE_ClaveCertificado = "FACE_ClaveCertificado";
        public const string FACE_CustomizationID_TipoOperacion = "FACE_CustomizationID_TipoOperacion";
        public const string FACE_DecimalesReportarFacturaMonedaExtranjeraEnPesos = "FACE_DecimalesReportarFacturaMonedaExtranjeraEnPesos";
        public const string FACE_DigitoVerificacionNitEntidadControlGuv = "FACE_DigitoVerificacionNitEntidadControlGuv";
        /// <summary>
        /// FACE_DocEq_IdDelSoftware, FACE_NM_IdDelSoftware and FACE_IdDelSoftware are three
        /// separate strings, and the same holds for the two SoftwarePin entries. The inner segment
        /// must be kept whenever one of them is written out.
        /// </summary>
        public const string FACE_DocEq_Ambiente = "FACE_DocEq_Ambiente";
        public const string FACE_DocEq_IdDelSoftware = "FACE_DocEq_IdDelSoftware";
        public const string FACE_DocEq_NombreComercialSofware = "FACE_DocEq_NombreComercialSofware";
        public const string FACE_DocEq_RazonSocialProveedorSoftware = "FACE_DocEq_RazonSocialProveedorSoftware";
        public const string FACE_DocEq_SoftwarePin = "FACE_DocEq_SoftwarePin";
        public const string FACE_EmisorCertificado = "FACE_EmisorCertificado";
        public const string FACE_EnContingenciaDian = "FACE_EnContingenciaDian";
        public const string FACE_EnvioFacturasEnLote = "FACE_EnvioFacturasEnLote";
        public const string FACE_IdDelSoftware = "FACE_IdDelSoftware";
        public const string FACE_IdProveedorTecnologico = "FACE_IdProveedorTecnologico";
        public const string FACE_IdSetDePruebas = "FACE_IdSetDePruebas";
        public const string FACE_ImprimirAlEnviar = "FACE_ImprimirAlEnviar";
        public const string FACE_InternalTestsEvvaRex = "FACE_InternalTestsEvvaRex";
        public const string FACE_InternetStatusCheck = "FACE_InternetStatusCheck";
        public const string FACE_LanguageISO_639_1 = "FACE_LanguageISO_639_1";
        public const string FACE_NitEntidadControlGuvernamental = "FACE_NitEntidadControlGuvernamental";
        /// <summary>
        /// StartsWith("FACE_NM_") matches exactly the eight entries from here through
        /// FACE_NM_NombreProveedorNomina.
        /// </summary>
        public const string FACE_NM_DatosConexionBdProveedor = "FACE_NM_DatosConexionBdProveedor";
        public const string FACE_NM_DebugAmbientMode = "FACE_NM_DebugAmbientMode";
        public const string FACE_NM_HabilitacionCompleta = "FACE_NM_HabilitacionCompleta";
        public const string FACE_NM_IdDelSoftware = "FACE_NM_IdDelSoftware";
        public const string FACE_NM_IdSetPruebasNomina = "FACE_NM_IdSetPruebasNomina";
        public const string FACE_NM_ImportarOtrosProveedores = "FACE_NM_ImportarOtrosProveedores";
        public const string FACE_NM_NombreDelSoftware = "FACE_NM_NombreDelSoftware";
        public const string FACE_NM_NombreProveedorNomina = "FACE_NM_NombreProveedorNomina";
        public const string FACE_NombreDelSoftware = "FACE_NombreDelSoftware";
        public const string FACE_PostalZone = "FACE_PostalZone";
        public const string FACE_RADIAN_HabilitacionCompleta = "FACE_RADIAN_HabilitacionCompleta";
        public const string FACE_RegexpValidarAutorizacionFacDian = "FACE_RegexpValidarAutorizacionFacDian";
        public const string FACE_ReportarFacturaMonedaExtranjeraEnPesos = "FACE_ReportarFacturaMonedaExtranjeraEnPesos";
        public const string FACE_ReportarNombreApellidos = "FACE_ReportarNombreApellidos";
        public const string FACE_RolFirmante = "FACE_RolFirmante";
        public const string FACE_RutaCertificado = "FACE_RutaCertificado";
        public const string FACE_SaludAnioActoAdministrativo = "FACE_SaludAnioActoAdministrativo";
        public const string FACE_SoftwarePin = "FACE_SoftwarePin";
        public const string FACE_SoftwareProviderId = "FACE_SoftwareProviderId";
        public const string FACE_SoftwareProviderIdDv = "FACE_SoftwareProviderIdDv";
        public const string FACE_TipoDocControlGuvernamental = "FACE_TipoDocControlGuvernamental";
        public const string FACE_TipoDocumentoSoftwareProvider = "FACE_TipoDocumentoSoftwareProvider";
        public const string FACE_UnAdjuntoPorCorreo = "FACE_UnAdjuntoPorCorreo";
        public const string FACE_UrlBaseQrCode = "FACE_UrlBaseQrCode";
        public const string FACE_UrlBaseQrCodeHabilitacion = "FACE_UrlBaseQrCodeHabilitacion";
        public const string FACE_UrlServiceEndPoint = "FACE_UrlServiceEndPoint";
        public const string FACE_UrlServiceHabEndPoint = "FACE_UrlServiceHabEndPoint";
        /// <summary>
        /// UVT appears as "UVT" here and in FACE_ValorUVT but as "Uvt" in
        /// FACE_CantUvtReportAdquirienteExportaciones. A case-sensitive Contains("UVT") finds two
        /// of the three.
        /// </summary>
        public const string FACE_UVT_MinimasForzarPosElectronico = "FACE_UVT_MinimasForzarPosElectronico";
        public const string FACE_ValorUVT = "FACE_ValorUVT";
        public const string FACE_ZonaHoraria = "FACE_ZonaHoraria";
        /// <summary>
        /// FacebookAccount shares the letters "Face" with the FACE_ group but has 'b' where that
        /// group has '_'. StartsWith("FACE_") excludes it even without case sensitivity.
        /// </summary>
        public const string FacebookAccount = "FacebookAccount";
        public const string FactorRedondeoFinalImpuestos = "FactorRedondeoFinalImpuestos";
        public const string FactorRedondeoPrecioSugeridoCompras = "FactorRedondeoPrecioSugeridoCompras";
        public const string FacturarAlCheckIn = "FacturarAlCheckIn";
        public const string FacturasPagina = "FacturasPagina";
        public const string ForzarRedondeoFinalImpuestos = "ForzarRedondeoFinalImpuestos";
        public const string FuncionDeRedondeoCambioPrecioCompras = "FuncionDeRedondeoCambioPrecioCompras";
        public const string GrpcServer = "GrpcServer";
        public const string HabilitarCuentasEnParticipacion = "HabilitarCuentasEnParticipacion";
        public const string HabilitarMantenimientoReparacion = "HabilitarMantenimientoReparacion";
        public const string HotelIntervaloChequeoVencCheckOut = "HotelIntervaloChequeoVencCheckOut";
        public const string IdDocumentoCertificadoFitoSanitario = "IdDocumentoCertificadoFitoSanitario";
        public const string IdDriverContable = "IdDriverContable";
        public const string IdEqtiquetaTarjetaPropiedad = "IdEqtiquetaTarjetaPropiedad";
        public const string IdEtiquetaCompraVentaGanado = "IdEtiquetaCompraVentaGanado";
        public const string IdEtiquetaControlFitoSanitario = "IdEtiquetaControlFitoSanitario";
        public const string IdEtiquetaOtrosCostosCVG = "IdEtiquetaOtrosCostosCVG";
        public const string IdFlujoPedidosEstandar = "IdFlujoPedidosEstandar";
        public const string IdFormatoCartaResponsabilidadTemperatura = "IdFormatoCartaResponsabilidadTemperatura";
        /// <summary>
        /// StartsWith("IdItem") matches the five entries from here through IdItemInteresMora. It
        /// does not match ImportItemIdItemIva05 or ImportItemIdItemIva19 further down, which
        /// contain "IdItem" only in the middle.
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
        public const string IgnorarCostoEnComandas = "IgnorarCostoEnComandas";
        public const string IgnorarReglaClasificarCostoGasto = "IgnorarReglaClasificarCostoGasto";
        public const string ImplementarUMConsumo = "ImplementarUMConsumo";
        public const string ImpoConsumoLicoresAfectaBaseIvaEnVentas = "ImpoConsumoLicoresAfectaBaseIvaEnVentas";
        /// <summary>
        /// StartsWith("ImportItem") matches the ten entries from here through ImportItemMovInv. The
        /// order is textual, not numeric. ImportItemIdItemIva05 precedes ImportItemIdItemIva19
        /// because '0' (0x30) sorts before '1' (0x31), and ImportItemListaPrecios1 through
        /// ImportItemListaPrecios4 run by their last digit.
        /// </summary>
        public const string ImportItemBodega = "ImportItemBodega";
        public const string ImportItemExcelPath = "ImportItemExcelPath";
        public const string ImportItemIdImpoconsumoBolsas = "ImportItemIdImpoconsumoBolsas";
        public const string ImportItemIdItemIva05 = "ImportItemIdItemIva05";
        public const string ImportItemIdItemIva19 = "ImportItemIdItemIva19";
        public const string ImportItemListaPrecios1 = "ImportItemListaPrecios1";
        public const string ImportItemListaPrecios2 = "ImportItemListaPrecios2";
        public const string ImportItemListaPrecios3 = "ImportItemListaPrecios3";
        public const string ImportItemListaPrecios4 = "ImportItemListaPrecios4";
        public const string ImportItemMovInv = "ImportItemMovInv";
        public const string ImpresoraFoodChecker = "ImpresoraFoodChecker";
        public const string InactivarTerceroSiContratoFinaliza = "InactivarTerceroSiContratoFinaliza";
        public const string IncluirImpuestosEnBaseLiquidarComisiones = "IncluirImpuestosEnBaseLiquidarComisiones";
        public const string InstagramAccount = "InstagramAccount";
        /// <summary>
        /// This is the only Int_OP_ entry. Together with the three Bit_OP_ entries and the two
        /// Num_OP_ entries, a substring test for "_OP_" matches six values. The inner
        /// "IntIdmovimiento" has a lower-case m that is part of the text.
        /// </summary>
        public const string Int_OP_IntIdmovimientoInvTrasladoProceso_a_Terminado = "Int_OP_IntIdmovimientoInvTrasladoProceso_a_Terminado";
        /// <summary>
        /// A case-sensitive StartsWith("Int") covers more than the Int entries. It also matches
        /// InternalBarcodeConsecutive, InternalBarcodePrefix and
        /// IntidCapturaDocumentoReferenciaVentas, so the prefix alone does not mark a group.
        /// </summary>
        public const string IntAltoBotonesDispMoviles = "IntAltoBotonesDispMoviles";
        public const string IntAproximarHoraInicioCita = "IntAproximarHoraInicioCita";
        public const string IntBaseAplicableIntereseDeMora = "IntBaseAplicableIntereseDeMora";
        public const string IntCodBarrCmpto_DecimalesValor = "IntCodBarrCmpto_DecimalesValor";
        public const string IntCodBarrCmpto_DigitosIdProducto = "IntCodBarrCmpto_DigitosIdProducto";
        public const string IntDiasGraciaAntesDeCorte = "IntDiasGraciaAntesDeCorte";
        /// <summary>
        /// Each IntDigitos entry for Clase, Grupo and Linea has a longer Heredables partner that
        /// begins with the same text. IntDigitosReferencia has no such partner.
        /// IntDigitoVerificacion, with a singular Digito, is not matched by
        /// StartsWith("IntDigitos").
        /// </summary>
        public const string IntDigitosClase = "IntDigitosClase";
        public const string IntDigitosClaseHeredables = "IntDigitosClaseHeredables";
        public const string IntDigitosGrupo = "IntDigitosGrupo";
        public const string IntDigitosGrupoHeredables = "IntDigitosGrupoHeredables";
        public const string IntDigitosLinea = "IntDigitosLinea";
        public const string IntDigitosLineaHeredables = "IntDigitosLineaHeredables";
        public const string IntDigitosReferencia = "IntDigitosReferencia";
        public const string IntDigitoVerificacion = "IntDigitoVerificacion";
        public const string InternalBarcodeConsecutive = "InternalBarcodeConsecutive";
        public const string InternalBarcodePrefix = "InternalBarcodePrefix";
        public const string IntEstadoCitaAlAnularFactura = "IntEstadoCitaAlAnularFactura";
        public const string IntHoraCierreFechaAutomatico = "IntHoraCierreFechaAutomatico";
        /// <summary>
        /// A case-sensitive StartsWith("IntIdBodega") matches IntIdBodega and IntIdBodegaPlanSepare
        /// but not IntIdbodegaEmpresa, whose b is lower case.
        /// </summary>
        public const string IntIdBodega = "IntIdBodega";
        public const string IntIdbodegaEmpresa = "IntIdbodegaEmpresa";
        public const string IntIdBodegaPlanSepare = "IntIdBodegaPlanSepare";
        public const string IntIdCajaLiquidarMensajeros = "IntIdCajaLiquidarMensajeros";
        public const string IntidCapturaDocumentoReferenciaVentas = "IntidCapturaDocumentoReferenciaVentas";
        /// <summary>
        /// Two IntIdConceptoTransaccional entries use an underscore before their suffix, and two do
        /// not. Lower-cased, '_' sorts before 'c' and 'v', which places _POS and _Traslados ahead
        /// of Compras and Ventas.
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
        public const string IntIdMoneda = "IntIdMoneda";
        public const string IntIdMonedaChequear = "IntIdMonedaChequear";
        /// <summary>
        /// IntIdMovimientoInv_PorDefectoRecaudo has a capital M and an underscore, while
        /// IntIdmovimientoInvProduccion below has a lower-case m and none. The two forms cannot be
        /// derived from one another.
        /// </summary>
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
        public const string IntNm_ProporcionTiempo_In_Out = "IntNm_ProporcionTiempo_In_Out";
        public const string IntNumeroDiasMes = "IntNumeroDiasMes";
        public const string IntNumeroDiasParaLegalziarPlanSepare = "IntNumeroDiasParaLegalziarPlanSepare";
        /// <summary>
        /// Of the three IntOTBR_HorarioBar entries, IntOTBR_HorarioBAr_Hasta has a capital A. A
        /// case-sensitive StartsWith("IntOTBR_HorarioBar_") therefore matches only the Desde and
        /// MismoDiaHasta entries.
        /// </summary>
        public const string IntOTBR_HorarioBar_Desde = "IntOTBR_HorarioBar_Desde";
        public const string IntOTBR_HorarioBAr_Hasta = "IntOTBR_HorarioBAr_Hasta";
        public const string IntOTBR_HorarioBar_MismoDiaHasta = "IntOTBR_HorarioBar_MismoDiaHasta";
        public const string IntOTBR_NivelesCapturaItem = "IntOTBR_NivelesCapturaItem";
        public const string IntOTBR_NumPromedioPersonasXMesa = "IntOTBR_NumPromedioPersonasXMesa";
        /// <summary>
        /// These three entries parallel the ABH_QuickList_ ones at the top of the class.
        /// IntOTBR_QuickListOrder has no underscore before Order, unlike its two neighbours and
        /// unlike ABH_QuickList_Order.
        /// </summary>
        public const string IntOTBR_QuickList_NumeroItems = "IntOTBR_QuickList_NumeroItems";
        public const string IntOTBR_QuickList_NumeroMesesEstadistica = "IntOTBR_QuickList_NumeroMesesEstadistica";
        public const string IntOTBR_QuickListOrder = "IntOTBR_QuickListOrder";
        /// <summary>
        /// "Otbr" is written in mixed case here, as in BitOtbrAutoServicio and
        /// NumOtbrAutoServicioIdtercero, while other entries use "OTBR". Only a case-insensitive
        /// test treats all of them alike.
        /// </summary>
        public const string IntOtbrAutoServicioTurnoActual = "IntOtbrAutoServicioTurnoActual";
        public const string IntOtbrAutoServicioTurnoMaximo = "IntOtbrAutoServicioTurnoMaximo";
        public const string IntPorcentajeArrastreEmbalaje = "IntPorcentajeArrastreEmbalaje";
        public const string IntRetenedorFuente = "IntRetenedorFuente";
        public const string IntRetenedorImpuestos = "IntRetenedorImpuestos";
        public const string IntRetrazoEmisionMensajesGTR = "IntRetrazoEmisionMensajesGTR";
        /// <summary>
        /// IntSMS_Delay and IntSMS_MaxChars keep the underscore, as do the StrSMS_ entries and
        /// BitSMS_Habilitar. BitSMSUsaGateway and the StrSMSGateway entries drop it. Prefix tests
        /// must use the exact form.
        /// </summary>
        public const string IntSMS_Delay = "IntSMS_Delay";
        public const string IntSMS_MaxChars = "IntSMS_MaxChars";
        public const string IntSmtp_Port = "IntSmtp_Port";
        public const string IntTipoCosto = "IntTipoCosto";
        public const string IntTipodeComision = "IntTipodeComision";
        public const string IntTipoOdontograma = "IntTipoOdontograma";
        public const string IntVencimientosParaCorteDefinitivo = "IntVencimientosParaCorteDefinitivo";
        public const string IntVencimientosParaSuspension = "IntVencimientosParaSuspension";
        public const string ItemComisionCompraVentaGanado = "ItemComisionCompraVentaGanado";
        public const string ItemFleteCompraVentaGanado = "ItemFleteCompraVentaGanado";
        public const string ItemIdModificarClasificacionAunConMovimiento = "ItemIdModificarClasificacionAunConMovimiento";
        public const string ItemIdUnidadDeMedidaPredeterminada = "ItemIdUnidadDeMedidaPredeterminada";
        public const string ItemLabelZplCommand = "ItemLabelZplCommand";
        public const string ItemNotaPorAplicarDevCompras = "ItemNotaPorAplicarDevCompras";
        public const string ItemNotaPorAplicarDevVentas = "ItemNotaPorAplicarDevVentas";
        public const string ItemReconexion = "ItemReconexion";
        public const string JuntarRelacionados = "JuntarRelacionados";
        public const string LapsoNotificacionesSonoras = "LapsoNotificacionesSonoras";
        public const string LapsoSilencioNotificaciones = "LapsoSilencioNotificaciones";
        public const string LapsoSilienciarNotificacionesDeNuuevo = "LapsoSilienciarNotificacionesDeNuuevo";
        public const string LimitarBusquedaItemsACarta = "LimitarBusquedaItemsACarta";
        /// <summary>
        /// LimitarCortesPorValor is a leading part of LimitarCortesPorValorFactor, so only equality
        /// separates the two.
        /// </summary>
        public const string LimitarCortesPorValor = "LimitarCortesPorValor";
        public const string LimitarCortesPorValorFactor = "LimitarCortesPorValorFactor";
        public const string ListaPreciosLabels = "ListaPreciosLabels";
        /// <summary>
        /// LockFaceSend contains "Face" in the middle. A case-sensitive Contains("Face") matches it
        /// and FacebookAccount but none of the FACE_ entries, so group tests belong at the start of
        /// the value.
        /// </summary>
        public const string LockFaceSend = "LockFaceSend";
        public const string MarcaEspecialFacturaESP = "MarcaEspecialFacturaESP";
        public const string MargenErrorRecogeVsPlanta = "MargenErrorRecogeVsPlanta";
        public const string MaterialesOrdenTrabajo = "MaterialesOrdenTrabajo";
        public const string MetodoGeneracionCP = "MetodoGeneracionCP";
        public const string MetodoRedondeoCuotaCuentaCorriente = "MetodoRedondeoCuotaCuentaCorriente";
        public const string MobileLayoutUnderThisPixelAmount = "MobileLayoutUnderThisPixelAmount";
        public const string ModoClienteCorreo = "ModoClienteCorreo";
        public const string ModoCompatibilidadCarteraMerlin = "ModoCompatibilidadCarteraMerlin";
        public const string ModoOrdenListasPreciosToolTip = "ModoOrdenListasPreciosToolTip";
        /// <summary>
        /// Lower-cased, "modoe" sorts before "modoo", so alphabetically this entry would fall
        /// between ModoCompatibilidadCarteraMerlin and ModoOrdenListasPreciosToolTip. Declaration
        /// order has no effect on any value, so this placement changes nothing at run time.
        /// </summary>
        public const string ModoEvvaRex = "ModoEvvaRex";
        /// <summary>
        /// Lower-cased, "nofac" sorts before "noma" because 'f' precedes 'm', which places this
        /// entry ahead of the Nom run. StartsWith("Nom") also matches NombreComercial,
        /// NominaArlEmpresa and NominaCcfEmpresa, so that prefix does not isolate the Nom entries.
        /// </summary>
        public const string NoFacSuspendidosMes = "NoFacSuspendidosMes";
        public const string NomAplicaBeneficioPandemia = "NomAplicaBeneficioPandemia";
        public const string NombreComercial = "NombreComercial";
        public const string NomCompenzarLlegadaTarde = "NomCompenzarLlegadaTarde";
        public const string NomDiasCesantias = "NomDiasCesantias";
        public const string NomDiasPagoCesantias = "NomDiasPagoCesantias";
        public const string NomDiasPrima = "NomDiasPrima";
        public const string NomDiasVacaciones = "NomDiasVacaciones";
        public const string NomGenerarPagoNominaCompleta = "NomGenerarPagoNominaCompleta";
        /// <summary>
        /// The four NomHora entries combine Inicio or Fin with Diurno or Nocturno, giving 2 × 2 = 4
        /// distinct values. The Fin pair sorts first because 'f' precedes 'i'.
        /// </summary>
        public const string NomHoraFinHorarioDiurno = "NomHoraFinHorarioDiurno";
        public const string NomHoraFinHorarioNocturno = "NomHoraFinHorarioNocturno";
        public const string NomHoraInicioHorarioDiurno = "NomHoraInicioHorarioDiurno";
        public const string NomHoraInicioHorarioNocturno = "NomHoraInicioHorarioNocturno";
        public const string NomHorasBaseMes = "NomHorasBaseMes";
        public const string NomHorasExtraRequierenAutorizacion = "NomHorasExtraRequierenAutorizacion";
        public const string NominaArlEmpresa = "NominaArlEmpresa";
        public const string NominaCcfEmpresa = "NominaCcfEmpresa";
        public const string NomLiquidacionBasadaEnControlDeAcceso = "NomLiquidacionBasadaEnControlDeAcceso";
        public const string NomMinsParaAproximarHoraIngAHoraIniTurno = "NomMinsParaAproximarHoraIngAHoraIniTurno";
        public const string NomMinutosAproximar = "NomMinutosAproximar";
        public const string NomPorcentajeHoraExtraDiurna = "NomPorcentajeHoraExtraDiurna";
        public const string NomSalarioIntegral = "NomSalarioIntegral";
        public const string NomSalarioMinimoLegalVigente = "NomSalarioMinimoLegalVigente";
        public const string NomTiempoMinimoEntreRegistros = "NomTiempoMinimoEntreRegistros";
        public const string NomUnidadesDeMedidaNovedades = "NomUnidadesDeMedidaNovedades";
        public const string NoPreguntarValorPagarDomicilios = "NoPreguntarValorPagarDomicilios";
        public const string NoSugerirValorARecaudar = "NoSugerirValorARecaudar";
        /// <summary>
        /// The two Num_OP_ entries each repeat "NumId" after the prefix. The full text, including
        /// both underscores, is the value.
        /// </summary>
        public const string Num_OP_NumIdConceptoConstanteCIF = "Num_OP_NumIdConceptoConstanteCIF";
        public const string Num_OP_NumIdConceptoConstanteMO = "Num_OP_NumIdConceptoConstanteMO";
        public const string NumBaseResiduoAporte = "NumBaseResiduoAporte";
        /// <summary>
        /// The six NumCapturaItm_ entries combine Cbarr, Item or Refer with Max or Min, giving 3 ×
        /// 2 = 6. Max precedes Min in each pair because 'a' (0x61) sorts before 'i' (0x69).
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
        /// The four NumFraccionTiempo entries combine Fin or Ini with Pos or Pre, giving 2 × 2 = 4.
        /// Fin sorts before Ini ('f' before 'i'), and Pos before Pre ('o' before 'r').
        /// </summary>
        public const string NumFraccionTiempoFinRedondearPos = "NumFraccionTiempoFinRedondearPos";
        public const string NumFraccionTiempoFinRedondearPre = "NumFraccionTiempoFinRedondearPre";
        public const string NumFraccionTiempoIniRedondearPos = "NumFraccionTiempoIniRedondearPos";
        public const string NumFraccionTiempoIniRedondearPre = "NumFraccionTiempoIniRedondearPre";
        public const string NumHorasOrdinariasDiarias = "NumHorasOrdinariasDiarias";
        /// <summary>
        /// NumIdConcepto_CreditosPOS comes first in its run because, lower-cased, '_' (0x5F) sorts
        /// before 'a' (0x61). StartsWith("NumIdConcepto") matches it and the eleven underscore-free
        /// entries that follow.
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
        /// <summary>
        /// NumIdEscenarioInterfaseContable is a leading part of
        /// NumIdEscenarioInterfaseContableNits, so a prefix test on the first also returns the
        /// second.
        /// </summary>
        public const string NumIdEscenarioInterfaseContable = "NumIdEscenarioInterfaseContable";
        public const string NumIdEscenarioInterfaseContableNits = "NumIdEscenarioInterfaseContableNits";
        public const string NumIdPlantillaTercero = "NumIdPlantillaTercero";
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
        public const string NumValorFAR = "NumValorFAR";
        public const string NumValorMinimoFraParaAplicarDsctoComercial = "NumValorMinimoFraParaAplicarDsctoComercial";
        public const string ObligacionesTributariasSocioOculto = "ObligacionesTributariasSocioOculto";
        public const string ObteniendoRegistroHotel = "ObteniendoRegistroHotel";
        public const string OcultarCostoEnConsultaItems = "OcultarCostoEnConsultaItems";
        public const string OrdenDeImpresion = "OrdenDeImpresion";
        public const string OwnerKey = "OwnerKey";
        /// <summary>
        /// StartsWith("Parqueadero") matches the eight entries from here through
        /// ParqueaderoPrintingPaperWidthChars. That last entry ends with the same
        /// "PrintingPaperWidthChars" as PosPrintingPaperWidthChars, so EndsWith on that suffix
        /// returns both.
        /// </summary>
        public const string ParqueaderoIntIdConceptoServicio = "ParqueaderoIntIdConceptoServicio";
        /// <summary>
        /// ParqueaderoMinutosGracia is a leading part of ParqueaderoMinutosGraciaEntrada, so
        /// equality is needed to tell them apart.
        /// </summary>
        public const string ParqueaderoMinutosGracia = "ParqueaderoMinutosGracia";
        public const string ParqueaderoMinutosGraciaEntrada = "ParqueaderoMinutosGraciaEntrada";
        public const string ParqueaderoMinutosGratisPorCompra = "ParqueaderoMinutosGratisPorCompra";
        public const string ParqueaderoMinutosPeriodoTarifa = "ParqueaderoMinutosPeriodoTarifa";
        public const string ParqueaderoMontoMinimoCompra = "ParqueaderoMontoMinimoCompra";
        public const string ParqueaderoNumIdContratoDefault = "ParqueaderoNumIdContratoDefault";
        public const string ParqueaderoPrintingPaperWidthChars = "ParqueaderoPrintingPaperWidthChars";
        public const string PeriodoAcumulacionMora = "PeriodoAcumulacionMora";
        public const string PermitirCostoCero = "PermitirCostoCero";
        public const string PermitirEgresoRecaudoVariosTerceros = "PermitirEgresoRecaudoVariosTerceros";
        public const string PermitirModificarEliminarCobranza = "PermitirModificarEliminarCobranza";
        public const string PermitirModificarEliminarIntereses = "PermitirModificarEliminarIntereses";
        public const string PermitirPrecioCeroAlImportarCompraExcel = "PermitirPrecioCeroAlImportarCompraExcel";
        public const string PermitirTelefonoComoIdentificacion = "PermitirTelefonoComoIdentificacion";
        public const string PlazoMaximoInstalacion = "PlazoMaximoInstalacion";
        public const string PorcentajeAnticipoAlquiler = "PorcentajeAnticipoAlquiler";
        public const string PosCondicionesComercialesPorEtiqueta = "PosCondicionesComercialesPorEtiqueta";
        public const string PosCortesXMostrarEnPOS = "PosCortesXMostrarEnPOS";
        public const string PosInvoicePrintingMode = "PosInvoicePrintingMode";
        public const string PosModoElectronico = "PosModoElectronico";
        /// <summary>
        /// StartsWith("PosPrinting") matches exactly the thirteen entries from here through
        /// PosPrintingTitleFontSize. PosPrintingComandaHeaderLines precedes PosPrintingCommandSet
        /// because "coma" sorts before "comm".
        /// </summary>
        public const string PosPrintingCantidadLength = "PosPrintingCantidadLength";
        public const string PosPrintingComandaHeaderLines = "PosPrintingComandaHeaderLines";
        public const string PosPrintingCommandSet = "PosPrintingCommandSet";
        public const string PosPrintingDecimalesCantidad = "PosPrintingDecimalesCantidad";
        public const string PosPrintingDecimalesMoneda = "PosPrintingDecimalesMoneda";
        public const string PosPrintingDetailFontSize = "PosPrintingDetailFontSize";
        public const string PosPrintingFeedLines = "PosPrintingFeedLines";
        public const string PosPrintingMonedaLength = "PosPrintingMonedaLength";
        public const string PosPrintingPaperWidthChars = "PosPrintingPaperWidthChars";
        public const string PosPrintingPrintRelatedMaterials = "PosPrintingPrintRelatedMaterials";
        public const string PosPrintingSubFooterFontSize = "PosPrintingSubFooterFontSize";
        public const string PosPrintingSubTitleFontSize = "PosPrintingSubTitleFontSize";
        public const string PosPrintingTitleFontSize = "PosPrintingTitleFontSize";
        public const string PosRespetarListaPreciosTercero = "PosRespetarListaPreciosTercero";
        public const string PreciosComoPrecioNuevo = "PreciosComoPrecioNuevo";
        public const string PreciosGuardarHistorial = "PreciosGuardarHistorial";
        /// <summary>
        /// EndsWith("ProductImageHeight") matches ProductImageHeight and
        /// ECommerceProductImageHeight but not ProductImageAppsHeight, whose tail is
        /// "ImageAppsHeight". The Width entries behave the same way.
        /// </summary>
        public const string ProductImageAppsHeight = "ProductImageAppsHeight";
        public const string ProductImageAppsWidth = "ProductImageAppsWidth";
        public const string ProductImageHeight = "ProductImageHeight";
        public const string ProductImageIconWidthAndHeight = "ProductImageIconWidthAndHeight";
        public const string ProductImageWidth = "ProductImageWidth";
        public const string PropiedadHorizontalHabilitado = "PropiedadHorizontalHabilitado";
        public const string RedondearCuotaA = "RedondearCuotaA";
        public const string RedondearDescuentoComercial = "RedondearDescuentoComercial";
        public const string RegExpBusqItems = "RegExpBusqItems";
        public const string RegistroIca = "RegistroIca";
        public const string RegistroProductor = "RegistroProductor";
        public const string RentaActivosCalculoPeriodosClasico = "RentaActivosCalculoPeriodosClasico";
        public const string RentaActivosIdFlujoPedidos = "RentaActivosIdFlujoPedidos";
        public const string RentaActivosPermitirAlquilerSinActivo = "RentaActivosPermitirAlquilerSinActivo";
        /// <summary>
        /// The four ReprocesoInv entries differ only in their final words.
        /// StartsWith("ReprocesoInv") matches all four and nothing else in the class.
        /// </summary>
        public const string ReprocesoInvIniciado = "ReprocesoInvIniciado";
        public const string ReprocesoInvRegistrosProcesados = "ReprocesoInvRegistrosProcesados";
        public const string ReprocesoInvTerminado = "ReprocesoInvTerminado";
        public const string ReprocesoInvTotalRegistros = "ReprocesoInvTotalRegistros";
        public const string RequerirTerceroAntesDeFacturarPos = "RequerirTerceroAntesDeFacturarPos";
        public const string RoomServicePermitido = "RoomServicePermitido";
        public const string RutaFisicaCloudDrive = "RutaFisicaCloudDrive";
        /// <summary>
        /// StartsWith("SaludFevRips") matches the eight entries from here through
        /// SaludFevRipsUsuario. It does not match SaludFevsRipsURLSSL, which has an extra s.
        /// SaludFevRipsClavecertificado uses a lower-case c, unlike FACE_ClaveCertificado.
        /// </summary>
        public const string SaludFevRipsCertificadoAutoGenerado = "SaludFevRipsCertificadoAutoGenerado";
        public const string SaludFevRipsClave = "SaludFevRipsClave";
        public const string SaludFevRipsClavecertificado = "SaludFevRipsClavecertificado";
        public const string SaludFevRipsDockerUrl = "SaludFevRipsDockerUrl";
        public const string SaludFevRipsModoProduccion = "SaludFevRipsModoProduccion";
        public const string SaludFevRipsPath = "SaludFevRipsPath";
        public const string SaludFevRipsPerfilExcluido948 = "SaludFevRipsPerfilExcluido948";
        public const string SaludFevRipsUsuario = "SaludFevRipsUsuario";
        public const string SaludFevsRipsURLSSL = "SaludFevsRipsURLSSL";
        public const string SeguTicketExpirationTime = "SeguTicketExpirationTime";
        public const string ServerName = "ServerName";
        public const string ServerSidePrinter = "ServerSidePrinter";
        public const string ServerSidePrinterPaperSize = "ServerSidePrinterPaperSize";
        public const string ServiceToken = "ServiceToken";
        public const string ServicioExternoBusquedaTercerosClave = "ServicioExternoBusquedaTercerosClave";
        public const string ServicioExternoBusquedaTercerosMethod = "ServicioExternoBusquedaTercerosMethod";
        public const string ServicioExternoBusquedaTercerosParametro = "ServicioExternoBusquedaTercerosParametro";
        public const string ServicioExternoBusquedaTercerosRequiereValidacion = "ServicioExternoBusquedaTercerosRequiereValidacion";
        public const string ServicioExternoBusquedaTercerosUrl = "ServicioExternoBusquedaTercerosUrl";
        public const string ServicioExternoBusquedaTercerosUsuario = "ServicioExternoBusquedaTercerosUsuario";
        /// <summary>
        /// SI_ItemCxC is a leading part of SI_ItemCxCGastos, SI_ItemCxCIntereses and
        /// SI_ItemCxCxAplicar. StartsWith("SI_ItemCxC") matches four of the five SI_ entries, and
        /// only equality isolates the first.
        /// </summary>
        public const string SI_ItemCxC = "SI_ItemCxC";
        public const string SI_ItemCxCGastos = "SI_ItemCxCGastos";
        public const string SI_ItemCxCIntereses = "SI_ItemCxCIntereses";
        public const string SI_ItemCxCxAplicar = "SI_ItemCxCxAplicar";
        public const string SI_ItemCxP = "SI_ItemCxP";
        public const string Smtp_EnableSSL = "Smtp_EnableSSL";
        public const string SolicitandoAutoServicio = "SolicitandoAutoServicio";
        /// <summary>
        /// StartsWith("SSRS_") matches seven entries, and StartsWith("SSRS") adds
        /// SSRSIdDocComercialInvoice for eight. SSRS_DefaultUser is a prefix of
        /// SSRS_DefaultuserPassword only under a case-insensitive comparison, because of the
        /// lower-case u.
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
        public const string StrDummieDoc = "StrDummieDoc";
        /// <summary>
        /// Stremail, with a lower-case e, is a leading part of StremailRepresentanteLegal. A
        /// case-sensitive search for "StrEmail" matches neither.
        /// </summary>
        public const string Stremail = "Stremail";
        public const string StremailRepresentanteLegal = "StremailRepresentanteLegal";
        public const string StrEstacionGestionaTasks = "StrEstacionGestionaTasks";
        public const string StrFax = "StrFax";
        public const string StrFormularioDespachos = "StrFormularioDespachos";
        /// <summary>
        /// StrIdArchivoEncabezado is a leading part of StrIdArchivoEncabezadoResumen, and
        /// StrIdArchivoGaleriaGramas is a leading part of StrIdArchivoGaleriaGramasCampo. Prefix
        /// tests on either shorter value return two entries.
        /// </summary>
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
        /// StrLogo2Empresa sorts before StrLogoEmpresa because '2' (0x32) precedes 'e' (0x65). Each
        /// shorter logo value is a leading part of its IdArchivo partner.
        /// </summary>
        public const string StrLogo2Empresa = "StrLogo2Empresa";
        public const string StrLogo2EmpresaIdArchivo = "StrLogo2EmpresaIdArchivo";
        public const string StrLogoEmpresa = "StrLogoEmpresa";
        public const string StrLogoEmpresaIdArchivo = "StrLogoEmpresaIdArchivo";
        public const string StrMetricaDemoraPedidos = "StrMetricaDemoraPedidos";
        public const string StrMetricaEventos = "StrMetricaEventos";
        public const string StrNit = "StrNit";
        public const string StrNitrepresentantelegal = "StrNitrepresentantelegal";
        public const string StrNombreBDatosArchivos = "StrNombreBDatosArchivos";
        public const string StrNombreClaseContabilizadora = "StrNombreClaseContabilizadora";
        public const string StrNombreEmbalaje = "StrNombreEmbalaje";
        /// <summary>
        /// StrRazonSocial is a leading part of StrRazonSocial2, so a prefix test returns both.
        /// </summary>
        public const string StrRazonSocial = "StrRazonSocial";
        public const string StrRazonSocial2 = "StrRazonSocial2";
        public const string StrRepresentanteLegal = "StrRepresentanteLegal";
        public const string StrRutaCintaTestigo = "StrRutaCintaTestigo";
        public const string StrRutaImagenesProductos = "StrRutaImagenesProductos";
        /// <summary>
        /// This value contains the non-ASCII letter á. An ASCII-only copy ending in "Automaticos"
        /// is a different string under ordinal comparison, and in UTF-8 that one letter takes more
        /// than one byte, so byte length and character count differ.
        /// </summary>
        public const string StrSeparadorMensajesAutomáticos = "StrSeparadorMensajesAutomáticos";
        public const string StrSinonimoDireccionResidencia = "StrSinonimoDireccionResidencia";
        /// <summary>
        /// The eight StrSMS entries split into four with "StrSMS_" and four with "StrSMSGateway".
        /// Each prefix matches exactly its own four.
        /// </summary>
        public const string StrSMS_countryPrefix = "StrSMS_countryPrefix";
        public const string StrSMS_PortName = "StrSMS_PortName";
        public const string StrSMS_PortSettings = "StrSMS_PortSettings";
        public const string StrSMS_senderID = "StrSMS_senderID";
        public const string StrSMSGatewayPassword = "StrSMSGatewayPassword";
        public const string StrSMSGatewayRespuestaOk = "StrSMSGatewayRespuestaOk";
        public const string StrSMSGatewayURL = "StrSMSGatewayURL";
        public const string StrSMSGatewayUsuario = "StrSMSGatewayUsuario";
        /// <summary>
        /// StartsWith("StrSmtp_") matches exactly these four entries, not IntSmtp_Port or
        /// Smtp_EnableSSL.
        /// </summary>
        public const string StrSmtp_MailFrom = "StrSmtp_MailFrom";
        public const string StrSmtp_Password = "StrSmtp_Password";
        public const string StrSmtp_Server = "StrSmtp_Server";
        public const string StrSmtp_User = "StrSmtp_User";
        public const string Strtelefono = "Strtelefono";
        public const string StrTipoObjetoBanderaEstadoMesa = "StrTipoObjetoBanderaEstadoMesa";
        public const string SystemVersion = "SystemVersion";
        public const string TasaGastosCobranza = "TasaGastosCobranza";
        public const string TasaUsuraCalculoMora = "TasaUsuraCalculoMora";
        public const string TiempoMaximoRecargoHotelCheckIn = "TiempoMaximoRecargoHotelCheckIn";
        public const string TiempoPredeterminadoEsperaNotficaciones = "TiempoPredeterminadoEsperaNotficaciones";
        public const string TipoContratoPredeterminado = "TipoContratoPredeterminado";
        public const string TipoDocCausacionAcopio = "TipoDocCausacionAcopio";
        public const string TipUsuarioCrea = "TipUsuarioCrea";
        public const string TwitterAccount = "TwitterAccount";
        public const string UrlBusquedaImagenes = "UrlBusquedaImagenes";
        public const string UrlServicioLicenciamiento = "UrlServicioLicenciamiento";
        public const string UsarDireccionFacturacion = "UsarDireccionFacturacion";
        /// <summary>
        /// ValorAdmonFijoPorInmueble and ValorSSPPFijoPorInmueble share both prefix and suffix and
        /// differ only in the middle word. A typo in that word inside a literal would still
        /// compile.
        /// </summary>
        public const string ValorAdmonFijoPorInmueble = "ValorAdmonFijoPorInmueble";
        public const string ValorSSPPFijoPorInmueble = "ValorSSPPFijoPorInmueble";
        public const string VehiTipoDocRecobroMant = "VehiTipoDocRecobroMant";
        public const string VerificarCarteraAntesDeFinalizarContrato = "VerificarCarteraAntesDeFinalizarContrato";
        public const string VersionarArchivos = "VersionarArchivos";
        public const string VigenciaContrato = "VigenciaContrato";
        public const string VigenciaFitoSanitario = "VigenciaFitoSanitario";
        public const string WebSite = "WebSite";
        /// <summary>
        /// Under case-insensitive order, the constant declared after this one would sit between
        /// FACE_UrlBaseQrCodeHabilitacion and FACE_UrlServiceEndPoint, since "face_urle" falls
        /// between "face_urlb" and "face_urls". Where it sits in the file has no effect on its
        /// value or on any comparison.
        /// </summary>
        public const string WhatsAppContactNumber = "WhatsAppContactNumber";
        /// <summary>Address of the integration service that receives payroll documents (FACEFuncs_Base.PAQueueAsync).</summary>
        public const string Face_UrlEvvaRex = "Face_UrlEvvaRex";
    }
}
