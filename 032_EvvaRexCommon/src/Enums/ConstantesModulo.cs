/*
 * Holds a flat set of string keys. Each key is a public const whose value is spelled exactly like
 * its identifier, so a caller can pass the identifier and get the key text with compile-time
 * checking instead of a loose literal. The class has no state, no methods and no grouping. The
 * keys are read independently, in no required order, and their order here carries no meaning.
 * Because they are const, each value is copied into every assembly that uses it when that assembly
 * is compiled, so a changed value only reaches callers after they are rebuilt.
 */
namespace EvvaRex.Common.Enums
{
    /// <summary>
    /// Static, so it cannot be instantiated or inherited; it only serves as a container for the
    /// keys.
    /// </summary>
    public static class ConstantesModulo
    {
        #region Búsqueda de campos de la tabla Recursos dentro de un <see cref="DinamicModulo"/>

        public const string BitAceptaNotasCrDb = "BitAceptaNotasCrDb";

        public const string BitOtrosIngresosEgresos = "BitOtrosIngresosEgresos";

        /// <summary>
        /// IntIdMovimientoInv, IntIdMovimientoInv_02 and IntIdMovimientoInvKit are three separate
        /// keys, because the suffix is part of the key text.
        /// </summary>
        public const string IntIdMovimientoInv_02 = "IntIdMovimientoInv_02";

        /// <summary>
        /// The DocMgr_ prefix is part of the key text itself, not a scope added at lookup time, so
        /// this key and the others that share the prefix must be used with it in full.
        /// </summary>
        public const string DocMgr_SubtotalItem_QxVunit = "DocMgr_SubtotalItem_QxVunit";

        public const string DocMgr_BitProcesarOP = "DocMgr_BitProcesarOP";

        public const string DocMgr_OperacionValidaParaPedidos = "DocMgr_OperacionValidaParaPedidos";

        public const string DocMgr_NoAfectaDisponibleInventario = "DocMgr_NoAfectaDisponibleInventario";

        public const string DocMgr_CalculaDescuentos = "DocMgr_CalculaDescuentos";

        public const string DocMgr_ModoImpuestosVentasCompras = "DocMgr_ModoImpuestosVentasCompras";

        public const string DocMgr_IgnorarRedondeoMoneda = "DocMgr_IgnorarRedondeoMoneda";

        /// <summary>
        /// A different key from DocMgr_IgnorarRedondeoMoneda, even though that name is the start of
        /// this one; a caller that tests keys by prefix would match both.
        /// </summary>
        public const string DocMgr_IgnorarRedondeoMonedaExcluirTotal = "DocMgr_IgnorarRedondeoMonedaExcluirTotal";

        public const string DocMgr_ModoImportarRemisiones = "DocMgr_ModoImportarRemisiones";

        public const string BitAfectaCuentasPorPagar = "BitAfectaCuentasPorPagar";

        public const string DocMgr_TipoConceptoTransaccional = "DocMgr_TipoConceptoTransaccional";

        public const string BitDocMgr_CalcRetenciones = "BitDocMgr_CalcRetenciones";

        public const string MovCaja_BitRequiereGui = "MovCaja_BitRequiereGui";

        public const string DocMgr_PermiteGenerarOrdenProduccion = "DocMgr_PermiteGenerarOrdenProduccion";

        /// <summary>
        /// StrIdCrDb_totales_default and StrIdCrDb_totales are two distinct keys. Likewise
        /// StrIdCrDb_Detalle_Default differs from StrIdCrDb_Detalle, and its suffix is written with
        /// a capital D while this one uses a lowercase d, so the exact text matters.
        /// </summary>
        public const string StrIdCrDb_totales_default = "StrIdCrDb_totales_default";

        public const string BitAfectaValorBrutoComprasVentas = "BitAfectaValorBrutoComprasVentas";

        /// <summary>
        /// A plain string key like the others; nothing in this class links it to any enum.
        /// </summary>
        public const string EnumDescripcion = "EnumDescripcion";

        public const string DocMgr_BitForzarOp = "DocMgr_BitForzarOp";

        public const string BitAplicaExclusivoVentas = "BitAplicaExclusivoVentas";

        public const string Str_Operacion_AF = "Str_Operacion_AF";

        public const string DocMgr_BackGroundColor = "DocMgr_BackGroundColor";

        /// <summary>
        /// Keys with the DocMgr_OnPrint_ prefix form a subgroup only by name. Nothing in the class
        /// collects or enumerates them, so adding one needs no other change here.
        /// </summary>
        public const string DocMgr_OnPrint_BitCalcularSubtotalesProduccion = "DocMgr_OnPrint_BitCalcularSubtotalesProduccion";

        public const string DocMgr_Modoretenciones = "DocMgr_Modoretenciones";

        public const string BitEsDevolucion = "BitEsDevolucion";

        /// <summary>
        /// The Int prefix is only part of the text; the constant itself is a string, not a number.
        /// </summary>
        public const string IntIdModulo = "IntIdModulo";

        public const string DocMgr_RequiereVendedor = "DocMgr_RequiereVendedor";

        public const string DocMgr_Disponible = "DocMgr_Disponible";

        public const string Bit_TomarPorcentajeComisionAlRecaudo = "Bit_TomarPorcentajeComisionAlRecaudo";

        public const string BitRemisionesVentas = "BitRemisionesVentas";

        public const string DocMgr_OnPrint_EstiloImpresion = "DocMgr_OnPrint_EstiloImpresion";

        public const string IntIdMovimientoInvKit = "IntIdMovimientoInvKit";

        public const string StrCodigo = "StrCodigo";

        public const string ModoAplicarDocACartera = "ModoAplicarDocACartera";

        public const string BitModuloInventarios = "BitModuloInventarios";

        public const string DocMgr_TipoTercero = "DocMgr_TipoTercero";

        public const string DocMgr_ModuloContable = "DocMgr_ModuloContable";

        public const string DocMgr_LiquidaComisiones = "DocMgr_LiquidaComisiones";

        public const string DocMgr_CalcularPropina = "DocMgr_CalcularPropina";

        public const string MovCaja_BitMostrarCajaBanco = "MovCaja_BitMostrarCajaBanco";

        public const string DocMgr_OnPrint_BitReimprimirComanda = "DocMgr_OnPrint_BitReimprimirComanda";

        public const string BitAfectaInventario = "BitAfectaInventario";

        public const string DocMgr_OnPrint_EstiloImpresionRecaudos = "DocMgr_OnPrint_EstiloImpresionRecaudos";

        public const string DocMgr_OrigenPlazoPago = "DocMgr_OrigenPlazoPago";

        public const string BitAplicaCompras = "BitAplicaCompras";

        public const string StrDocumentoAlterno = "StrDocumentoAlterno";

        public const string DefaultDetailBehavior = "DefaultDetailBehavior";

        public const string BitOtrosItemsIngresoEgresoAfectanCartera = "BitOtrosItemsIngresoEgresoAfectanCartera";

        public const string Distr_ListaColumnas = "Distr_ListaColumnas";

        public const string DocMgr_SugerirCambioPrecioVenta = "DocMgr_SugerirCambioPrecioVenta";

        public const string Bit_PermitirBaseImptosEnCero = "Bit_PermitirBaseImptosEnCero";

        public const string BitAplicaInterfase = "BitAplicaInterfase";

        public const string BitCxCDirecta = "BitCxCDirecta";

        public const string DocMgr_ForeGroundColor = "DocMgr_ForeGroundColor";

        public const string DocMgr_OnPrint_BitCalcularPropina = "DocMgr_OnPrint_BitCalcularPropina";

        public const string DocMgr_TipoModulo = "DocMgr_TipoModulo";

        public const string BitRemisionesCompras = "BitRemisionesCompras";

        public const string BitAceptaTraslados_CxC = "BitAceptaTraslados_CxC";

        public const string StrDocumentoPorDefecto = "StrDocumentoPorDefecto";

        public const string StrModoControlDocumental = "StrModoControlDocumental";

        public const string NaturalezaCaja = "NaturalezaCaja";

        public const string BitSaldosIniciales = "BitSaldosIniciales";

        public const string Bit_MantenerUltimoCosto = "Bit_MantenerUltimoCosto";

        public const string BitAplicaVentas = "BitAplicaVentas";

        public const string DocMgr_OnPrint_BitPreguntarEstiloImpresion = "DocMgr_OnPrint_BitPreguntarEstiloImpresion";

        public const string BitAfectaCuentasxCobrar = "BitAfectaCuentasxCobrar";

        public const string MovCaja_BitGuiUsaBarraEdicion = "MovCaja_BitGuiUsaBarraEdicion";

        public const string RubroCartera = "RubroCartera";

        public const string BitDocMgr_CalcImpuestos = "BitDocMgr_CalcImpuestos";

        public const string DocMgr_GenerarOpAlVender = "DocMgr_GenerarOpAlVender";

        public const string StrIdCrDb_Detalle = "StrIdCrDb_Detalle";

        public const string DocMgr_ModoCosteo = "DocMgr_ModoCosteo";

        public const string NombreCorto = "NombreCorto";

        public const string DocMgr_OnPrint_BitDiscriminaImpuestos = "DocMgr_OnPrint_BitDiscriminaImpuestos";

        public const string IntIdMovimientoInv = "IntIdMovimientoInv";

        public const string DocMgr_OnPrint_BitCalcularSaldoCxC = "DocMgr_OnPrint_BitCalcularSaldoCxC";

        public const string DocMgr_CapturarShipTo = "DocMgr_CapturarShipTo";

        public const string BitCxPDirecta = "BitCxPDirecta";

        public const string DocMgr_Id_Cr_Db = "DocMgr_Id_Cr_Db";

        public const string DocMgr_ListaPreciosRequerida = "DocMgr_ListaPreciosRequerida";

        public const string DefaultHeaderBehavior = "DefaultHeaderBehavior";

        public const string StrCodigoGrupoModulo = "StrCodigoGrupoModulo";

        public const string IntNaturaleza = "IntNaturaleza";

        public const string DocMgr_StrSentidoInventario = "DocMgr_StrSentidoInventario";

        public const string DocMgr_OnPrint_Calc_Pagado = "DocMgr_OnPrint_Calc_Pagado";

        public const string DocMgr_BitInventarioPorOp = "DocMgr_BitInventarioPorOp";

        public const string StrIdCrDb_Detalle_Default = "StrIdCrDb_Detalle_Default";

        public const string DocMgr_OnPrint_BitModuloDistribucion = "DocMgr_OnPrint_BitModuloDistribucion";

        public const string DocMgr_GrupoScripts = "DocMgr_GrupoScripts";

        public const string IntIdTipoTransaccion = "IntIdTipoTransaccion";

        public const string StrDescripcion = "StrDescripcion";

        public const string DocMgr_TablaMovimiento = "DocMgr_TablaMovimiento";

        /// <summary>
        /// Only a key string named Deprecated; it carries no Obsolete attribute and so raises no
        /// compiler warning for any member.
        /// </summary>
        public const string Deprecated = "Deprecated";

        public const string StrIdCrDb_totales = "StrIdCrDb_totales";

        public const string BitEsNotaDbCr = "BitEsNotaDbCr";

        public const string MovCaja_StrTipoMovimiento = "MovCaja_StrTipoMovimiento";

        public const string Distr_IncluirEnLiquidacion = "Distr_IncluirEnLiquidacion";

        /// <summary>
        /// To add a key, add another const with the same name and value. A repeated identifier
        /// fails to compile, but a repeated value under a different identifier would compile and
        /// give two names for the same key.
        /// </summary>
        public const string BitAplicaRecaudos = "BitAplicaRecaudos";
        #endregion
    }
}
