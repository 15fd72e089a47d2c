/*
 * Holds string constants whose values spell their own identifiers exactly, so code can name each
 * key through an identifier the compiler checks rather than through a literal. The class has no
 * state and no methods, and callers only read the constants, in any order. Each identifier is
 * unique and each value equals its identifier, so no two constants share a value. Because these
 * are const fields, each value is copied into every assembly that reads it at compile time, so a
 * changed value takes effect there only after that assembly is rebuilt.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// The class is static, so it cannot be instantiated. A new key is added as another public
    /// const string whose value repeats the identifier character for character, keeping the
    /// one-to-one match every other entry keeps.
    /// </summary>
    public static class ConstantesModulo
    {
        /// <summary>
        /// The earliest entries use Int, Str and Bit prefixes, and later ones group under DocMgr_,
        /// MovCaja_, Distr_ and Bit_ or have no prefix. The prefix is part of the string value, not
        /// only of the identifier.
        /// </summary>
        public const string IntIdModulo = "IntIdModulo";
        public const string StrCodigo = "StrCodigo";
        public const string StrDescripcion = "StrDescripcion";
        public const string IntNaturaleza = "IntNaturaleza";
        public const string BitAceptaNotasCrDb = "BitAceptaNotasCrDb";
        public const string StrDocumentoPorDefecto = "StrDocumentoPorDefecto";
        /// <summary>
        /// StrIdCrDb_totales and StrIdCrDb_Detalle each have a counterpart with a default suffix,
        /// spelled _default for totals and _Default for detail. Since the values copy the
        /// identifiers, that casing is part of the key text.
        /// </summary>
        public const string StrIdCrDb_totales = "StrIdCrDb_totales";
        public const string StrIdCrDb_totales_default = "StrIdCrDb_totales_default";
        public const string StrIdCrDb_Detalle = "StrIdCrDb_Detalle";
        public const string StrIdCrDb_Detalle_Default = "StrIdCrDb_Detalle_Default";
        public const string BitAplicaInterfase = "BitAplicaInterfase";
        public const string BitAplicaVentas = "BitAplicaVentas";
        public const string BitAplicaRecaudos = "BitAplicaRecaudos";
        public const string BitAfectaInventario = "BitAfectaInventario";
        /// <summary>
        /// IntIdMovimientoInv, IntIdMovimientoInvKit and IntIdMovimientoInv_02 share a stem but are
        /// three separate keys with three different values.
        /// </summary>
        public const string IntIdMovimientoInv = "IntIdMovimientoInv";
        public const string BitAplicaExclusivoVentas = "BitAplicaExclusivoVentas";
        public const string BitCxCDirecta = "BitCxCDirecta";
        public const string BitAfectaCuentasxCobrar = "BitAfectaCuentasxCobrar";
        public const string BitAfectaCuentasPorPagar = "BitAfectaCuentasPorPagar";
        public const string BitAplicaCompras = "BitAplicaCompras";
        public const string BitCxPDirecta = "BitCxPDirecta";
        public const string BitEsDevolucion = "BitEsDevolucion";
        public const string IntIdMovimientoInvKit = "IntIdMovimientoInvKit";
        public const string IntIdTipoTransaccion = "IntIdTipoTransaccion";
        public const string BitRemisionesVentas = "BitRemisionesVentas";
        public const string BitSaldosIniciales = "BitSaldosIniciales";
        public const string BitEsNotaDbCr = "BitEsNotaDbCr";
        public const string BitAfectaValorBrutoComprasVentas = "BitAfectaValorBrutoComprasVentas";
        public const string BitOtrosIngresosEgresos = "BitOtrosIngresosEgresos";
        public const string StrCodigoGrupoModulo = "StrCodigoGrupoModulo";
        public const string BitOtrosItemsIngresoEgresoAfectanCartera = "BitOtrosItemsIngresoEgresoAfectanCartera";
        public const string StrModoControlDocumental = "StrModoControlDocumental";
        public const string IntIdMovimientoInv_02 = "IntIdMovimientoInv_02";
        public const string BitModuloInventarios = "BitModuloInventarios";
        public const string BitDocMgr_CalcImpuestos = "BitDocMgr_CalcImpuestos";
        public const string BitDocMgr_CalcRetenciones = "BitDocMgr_CalcRetenciones";
        public const string StrDocumentoAlterno = "StrDocumentoAlterno";
        public const string BitRemisionesCompras = "BitRemisionesCompras";
        /// <summary>
        /// The DocMgr_ entries start here and run, with interruptions, down to
        /// DocMgr_ModoImportarRemisiones. MovCaja_, Distr_, Str_, Bit_ and unprefixed keys sit
        /// between them, so the groups are not contiguous and a search by prefix is more reliable
        /// than one by position.
        /// </summary>
        public const string DocMgr_Disponible = "DocMgr_Disponible";
        public const string DocMgr_TipoTercero = "DocMgr_TipoTercero";
        public const string DocMgr_TablaMovimiento = "DocMgr_TablaMovimiento";
        public const string DocMgr_TipoConceptoTransaccional = "DocMgr_TipoConceptoTransaccional";
        public const string DocMgr_OrigenPlazoPago = "DocMgr_OrigenPlazoPago";
        public const string DocMgr_Id_Cr_Db = "DocMgr_Id_Cr_Db";
        public const string DocMgr_Modoretenciones = "DocMgr_Modoretenciones";
        public const string DocMgr_TipoModulo = "DocMgr_TipoModulo";
        public const string DocMgr_GrupoScripts = "DocMgr_GrupoScripts";
        /// <summary>
        /// These four MovCaja_ keys are the only ones with that prefix.
        /// </summary>
        public const string MovCaja_BitRequiereGui = "MovCaja_BitRequiereGui";
        public const string MovCaja_BitGuiUsaBarraEdicion = "MovCaja_BitGuiUsaBarraEdicion";
        public const string MovCaja_StrTipoMovimiento = "MovCaja_StrTipoMovimiento";
        public const string MovCaja_BitMostrarCajaBanco = "MovCaja_BitMostrarCajaBanco";
        public const string DocMgr_ModoCosteo = "DocMgr_ModoCosteo";
        public const string DocMgr_StrSentidoInventario = "DocMgr_StrSentidoInventario";
        public const string Distr_ListaColumnas = "Distr_ListaColumnas";
        public const string BitAceptaTraslados_CxC = "BitAceptaTraslados_CxC";
        public const string DocMgr_SubtotalItem_QxVunit = "DocMgr_SubtotalItem_QxVunit";
        public const string DocMgr_LiquidaComisiones = "DocMgr_LiquidaComisiones";
        public const string DocMgr_BitProcesarOP = "DocMgr_BitProcesarOP";
        public const string DocMgr_BitForzarOp = "DocMgr_BitForzarOp";
        public const string DocMgr_OperacionValidaParaPedidos = "DocMgr_OperacionValidaParaPedidos";
        /// <summary>
        /// The DocMgr_OnPrint_ keys are a subgroup of the DocMgr_ prefix. The first three sit here,
        /// and the rest follow after Distr_IncluirEnLiquidacion and Str_Operacion_AF.
        /// </summary>
        public const string DocMgr_OnPrint_Calc_Pagado = "DocMgr_OnPrint_Calc_Pagado";
        public const string DocMgr_OnPrint_EstiloImpresion = "DocMgr_OnPrint_EstiloImpresion";
        public const string DocMgr_OnPrint_EstiloImpresionRecaudos = "DocMgr_OnPrint_EstiloImpresionRecaudos";
        public const string Distr_IncluirEnLiquidacion = "Distr_IncluirEnLiquidacion";
        public const string Str_Operacion_AF = "Str_Operacion_AF";
        public const string DocMgr_OnPrint_BitPreguntarEstiloImpresion = "DocMgr_OnPrint_BitPreguntarEstiloImpresion";
        public const string DocMgr_OnPrint_BitCalcularSaldoCxC = "DocMgr_OnPrint_BitCalcularSaldoCxC";
        public const string DocMgr_OnPrint_BitCalcularSubtotalesProduccion = "DocMgr_OnPrint_BitCalcularSubtotalesProduccion";
        public const string DocMgr_OnPrint_BitCalcularPropina = "DocMgr_OnPrint_BitCalcularPropina";
        public const string DocMgr_OnPrint_BitModuloDistribucion = "DocMgr_OnPrint_BitModuloDistribucion";
        public const string DocMgr_OnPrint_BitReimprimirComanda = "DocMgr_OnPrint_BitReimprimirComanda";
        public const string DocMgr_OnPrint_BitDiscriminaImpuestos = "DocMgr_OnPrint_BitDiscriminaImpuestos";
        public const string DocMgr_BitInventarioPorOp = "DocMgr_BitInventarioPorOp";
        /// <summary>
        /// Bit_ with an underscore is a separate prefix from the Bit-led names above, such as
        /// BitAplicaVentas. The three keys that use it are spelled that way in their values too.
        /// </summary>
        public const string Bit_PermitirBaseImptosEnCero = "Bit_PermitirBaseImptosEnCero";
        public const string Bit_MantenerUltimoCosto = "Bit_MantenerUltimoCosto";
        public const string Bit_TomarPorcentajeComisionAlRecaudo = "Bit_TomarPorcentajeComisionAlRecaudo";
        public const string DocMgr_CalcularPropina = "DocMgr_CalcularPropina";
        public const string DocMgr_NoAfectaDisponibleInventario = "DocMgr_NoAfectaDisponibleInventario";
        public const string DocMgr_CalculaDescuentos = "DocMgr_CalculaDescuentos";
        public const string DocMgr_SugerirCambioPrecioVenta = "DocMgr_SugerirCambioPrecioVenta";
        public const string DocMgr_ModoImpuestosVentasCompras = "DocMgr_ModoImpuestosVentasCompras";
        public const string DocMgr_IgnorarRedondeoMoneda = "DocMgr_IgnorarRedondeoMoneda";
        public const string DocMgr_IgnorarRedondeoMonedaExcluirTotal = "DocMgr_IgnorarRedondeoMonedaExcluirTotal";
        /// <summary>
        /// EnumDescripcion and Deprecated have no group prefix, like the plain names from
        /// ModoAplicarDocACartera onward.
        /// </summary>
        public const string EnumDescripcion = "EnumDescripcion";
        public const string DocMgr_ListaPreciosRequerida = "DocMgr_ListaPreciosRequerida";
        public const string DocMgr_RequiereVendedor = "DocMgr_RequiereVendedor";
        public const string DocMgr_ModuloContable = "DocMgr_ModuloContable";
        public const string Deprecated = "Deprecated";
        public const string DocMgr_PermiteGenerarOrdenProduccion = "DocMgr_PermiteGenerarOrdenProduccion";
        public const string DocMgr_GenerarOpAlVender = "DocMgr_GenerarOpAlVender";
        public const string DocMgr_CapturarShipTo = "DocMgr_CapturarShipTo";
        /// <summary>
        /// The BackGround and ForeGround spellings match the BackGroundColor and ForeGroundColor
        /// properties of IColorFlags, though nothing here links the two.
        /// </summary>
        public const string DocMgr_BackGroundColor = "DocMgr_BackGroundColor";
        public const string DocMgr_ForeGroundColor = "DocMgr_ForeGroundColor";
        public const string DocMgr_ModoImportarRemisiones = "DocMgr_ModoImportarRemisiones";
        public const string ModoAplicarDocACartera = "ModoAplicarDocACartera";
        public const string RubroCartera = "RubroCartera";
        public const string DefaultHeaderBehavior = "DefaultHeaderBehavior";
        public const string DefaultDetailBehavior = "DefaultDetailBehavior";
        public const string NaturalezaCaja = "NaturalezaCaja";
        public const string NombreCorto = "NombreCorto";
        public const string RevisarCupoCartera = "RevisarCupoCartera";
        /// <summary>
        /// This name shares its stem with the GrupoEstadoResultados enum in this namespace, but the
        /// constant itself is only the text of its name.
        /// </summary>
        public const string IdGrupoEstadoResultados = "IdGrupoEstadoResultados";
        public const string ExigirCantidadDecimalesItem = "ExigirCantidadDecimalesItem";
        public const string ProcesaProduccionIndirectamente = "ProcesaProduccionIndirectamente";
        /// <summary>
        /// This is the last entry. Appending below it leaves the existing block untouched, and
        /// declaration order has no effect on const values.
        /// </summary>
        public const string IdGrupoTipoOperacion = "IdGrupoTipoOperacion";
    }
}
