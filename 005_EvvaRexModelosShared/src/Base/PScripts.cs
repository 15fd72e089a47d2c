/*
 * Holds shared constants and enumerations. PScripts keeps SQL command texts with composite-format
 * slots such as {0}, which a caller fills before running them. ResourceKeys and ShortCuts keep
 * string keys for resources and keyboard gestures. The enums tag records, task kinds and
 * inconsistency levels. Nothing here runs by itself, so each template's result depends on callers
 * passing arguments in the slot order it expects. Several enums give one value more than one name,
 * so compare by value rather than by name.
 */
namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// Text arguments sit inside single quotes and numeric ones are bare. A quoted slot such as
    /// StrIdDocumento = '{0}' takes the raw id, and a bare slot such as NumIdContrato = {1} takes a
    /// value already written as a SQL number. When filled with string.Format, a template needs at
    /// least as many arguments as its highest slot index plus one.
    /// </summary>
    public static class PScripts
    {
        /// <summary>
        /// The delete runs before the insert, so running this again for the same {0} still leaves
        /// one row per distinct StrNombreEstacion instead of adding duplicates. Each inserted row
        /// gets {0}, the station name and a literal 0, and one argument fills both {0} slots.
        /// </summary>
        public const string ARCHIVOS_PropagarArchivoUsuarios = "delete from Merlin_Archivoxcliente where ArchivoIntIdArchivo = '{0}'\r\ninsert into Merlin_Archivoxcliente \r\n\tselect distinct '{0}', StrNombreEstacion, 0 from Merlin_Estacion";
        /// <summary>
        /// Only slot {1} appears, inserted bare as the NumIdContrato to match. Slot 0 goes unused,
        /// but a composite-format fill still needs two arguments.
        /// </summary>
        public const string CAUSACION_EliminarCarteraDeTercero = "delete from Merlin_MovimientosCxC where NumIdContrato = {1}";
        /// <summary>
        /// Uses the same slot layout as the template above: {1}, in quotes, is the
        /// StrIdDocumentoCruce to match, and slot 0 goes unused.
        /// </summary>
        public const string CAUSACION_EliminarDocumentoEnCartera = "delete from Merlin_MovimientosCxC where StrIdDocumentoCruce = '{1}'";
        public const string CONTABILIDAD_MarcarLoteContabilizado = "exec dbo.EvvaRex_MarcarLoteContabilizado @p_numIdlote = {0}";
        /// <summary>
        /// {0} must be a complete SQL predicate, because an empty value leaves "where order by",
        /// which SQL Server rejects. Rows come back ordered by DatFechaDocumento.
        /// </summary>
        public const string CVG_FiltroLibro = "select * from EvvaRex_vw_Cust_CompraventaGanado where {0} order by DatFechaDocumento";
        /// <summary>
        /// {0} is the date text and {1} the document id. The Null variant below moves the document
        /// id to {0}, so the two templates take their arguments in different positions. This text
        /// sets no dateformat, so how the server reads '{0}' depends on the session's settings.
        /// </summary>
        public const string DOCUMENTO_ActualizarFechaRecaudoFecha = "update Merlin_MovimientoDocumentosFacturacion_Enc set DatFechaRecaudo = '{0}' where StrIdDocumento = '{1}'";
        public const string DOCUMENTO_ActualizarFechaRecaudoNull = "update Merlin_MovimientoDocumentosFacturacion_Enc set DatFechaRecaudo = null where StrIdDocumento = '{0}'";
        public const string DOCUMENTO_AnularDocumento = "exec dbo.Merlin_sp_IOKernel_DocumentosAnular @p_StrIdDocumento ='{0}'";
        public const string DOCUMENTO_AsignarRemisionAPedido = "";
        /// <summary>
        /// {0} is bare, so it takes a plain value such as 1 or 0 for ProcesadoEnCartera, while {1}
        /// is the quoted document id.
        /// </summary>
        public const string DOCUMENTO_CambiarEstadoProcesadoEnCartera = "update Merlin_MovimientoDocumentosFacturacion_Enc set ProcesadoEnCartera  = {0} where StrIdDocumento = '{1}'";
        public const string DOCUMENTO_ConfirmarDummie = "exec Merlin_Sp_IoKernel_ConfirmarDocumento @p_StrIdDocumentoFinal = '{0}' , @p_IntIdDocumento = {1} , @p_numDocumentoNumero = {2}, @p_StrIdDocumentoDummie = '{3}' \r\nexec Merlin_Sp_IOKernel_ProporcionarRetenciones '{0}',1,0";
        public const string DOCUMENTO_DocumentosAfectadosAnular = "";
        /// <summary>
        /// Removes all EvvaRex_Cartera_Saldos rows for document {0}. The _Item variant below
        /// narrows the delete to one NumIdConcepto, passed bare in {1}.
        /// </summary>
        public const string DOCUMENTO_EliminarCartera2017 = "delete from EvvaRex_Cartera_Saldos where StrIdDocumento = '{0}'";
        public const string DOCUMENTO_EliminarCartera2017_Item = "delete from EvvaRex_Cartera_Saldos where StrIdDocumento = '{0}' and NumIdConcepto = {1}";
        /// <summary>
        /// For document {0}, one batch deletes the tax rows before the movement rows in each of the
        /// two table pairs, then deletes the packaging rows, which match on StrIdDocumentoRemision
        /// instead of StrIdDocumento. Lines starting with -- are SQL comments and do not execute.
        /// One argument fills all five slots.
        /// </summary>
        public const string DOCUMENTO_EliminarDetalleDespacho = "--\tRemisiones \r\ndelete from Merlin_Movimientos_Novedades_Impuestos where StrIdDocumento = '{0}'\r\ndelete from Merlin_Movimientos_Novedades where StrIdDocumento = '{0}'\r\n-- Factura \r\ndelete from Merlin_Movimientos_Impuestos where StrIdDocumento = '{0}'\r\ndelete from Merlin_Movimientos where StrIdDocumento = '{0}'\r\n--\tEmpaques\r\ndelete from Merlin_Movimientos_Novedades_Empaques where StrIdDocumentoRemision = '{0}'";
        public const string DOCUMENTO_MantenimientoCarteraCxP = "exec [dbo].[Merlin_sp_Mantenimiento] \r\n\t  @p_accion = 2\r\n\t, @p_IntIdempresa = {0}\r\n\t, @p_NumContratoNumero = {1}\r\n\t, @p_RecalcularFechaRecaudo  = 1 \r\n\t, @p_StrIdDocumento = '{2}'";
        public const string DOCUMENTO_ProporcionarDeduccionesRetenciones = "exec [dbo].[Merlin_Sp_IOKernel_ProporcionarRetenciones] @p_StrIdDocumento ='{0}', @p_BitSilencioso = {1} , @p_Noreprocesar = {2}";
        /// <summary>
        /// The CxC and CxP reprocessing templates share one argument order: {0} company id, {1}
        /// contract number, {2} quoted document id. The same argument list therefore fits either
        /// one.
        /// </summary>
        public const string DOCUMENTO_ReprocesarCxC = "exec [dbo].[Merlin_sp_IOKernel_ReprocesoCxC] @p_IntIdEmpresa = {0}, @p_NumContratoNumero = {1},@p_StrIdDocumento ='{2}'";
        public const string DOCUMENTO_ReprocesarCxP = "exec [dbo].[Merlin_sp_IOKernel_ReprocesoCxP] @p_IntIdEmpresa = {0}, @p_NumContratoNumero = {1},@p_StrIdDocumento ='{2}'";
        /// <summary>
        /// Running set dateformat dmy before the call makes the server read the quoted dates {0}
        /// and {1} as day, month, year, so callers must format both in that order. {2} is a bare
        /// concept id.
        /// </summary>
        public const string INVENTARIO_ReprocesarConsolidado = "set dateformat dmy;  exec [dbo].[Merlin_Sp_IoKernel_Inv_ReprocesarCosto_Consolidado] @p_DatFechaDesde='{0}',@p_DatFechaHasta='{1}',@p_NumIdConcepto={2}";
        /// <summary>
        /// Holds only the procedure name from the template above, with no parameters and no
        /// dateformat prefix, so this text sets none of those.
        /// </summary>
        public const string INVENTARIO_ReprocesarConsolidadoSoloComando = "dbo.Merlin_Sp_IoKernel_Inv_ReprocesarCosto_Consolidado";
        /// <summary>
        /// Two deletes with no slots. The first removes queued messages whose FechaProgramado is
        /// more than 30 seconds before GETDATE(). The second removes subscribers whose
        /// FechaRenovacion is more than 120 seconds old or null. The tests are strict: a message at
        /// 31 seconds is deleted and one at 30 stays. DATEDIFF counts second boundaries crossed, so
        /// the real cut can shift by under a second.
        /// </summary>
        public const string MESSENGER_Clean = "delete from Messenger_ColaDeMensajes where DATEDIFF(SECOND,FechaProgramado , GETDATE())> 30 delete from Messenger_SuscriptoresActivos where DATEDIFF(SECOND,FechaRenovacion,GETDATE() ) > 120 or FechaRenovacion is null";
        /// <summary>
        /// {0} is the bare NumIdTransaccion whose rows are removed.
        /// </summary>
        public const string PEDIDOS_EliminarCustBoxIds = "delete from Merlin_Movimientos_Pedidos_CustBoxId where NumIdTransaccion ={0}";
        /// <summary>
        /// As with CVG_FiltroLibro, {0} must be a whole predicate. This one adds no ORDER BY, so
        /// row order is whatever the server returns.
        /// </summary>
        public const string PEDIDOS_FiltrosPedidos = "select * from Merlin_vw_ListaPedidosBasica where {0}";
        /// <summary>
        /// {0} is matched as quoted text against IdProduccion.
        /// </summary>
        public const string PRODUCCION_EliminarMateriales = "delete from Merlin_Movimientos_Produccion where IdProduccion = '{0}'";
        /// <summary>
        /// Has no WHERE clause and no slots, so it deletes every row of
        /// EvvaRex_HistorialEstadosContratos.
        /// </summary>
        public const string SSPP_EliminarhistoricoEventos = "delete from EvvaRex_HistorialEstadosContratos";
        /// <summary>
        /// {0} is passed positionally and without quotes, so it fills the procedure's first
        /// parameter as a bare value.
        /// </summary>
        public const string TERCERO_SaldoCxC = "exec Merlin_sp_CxC_SaldoCartera_Total_Tercero2 {0}";
    }
    /// <summary>
    /// Handler signature for range-change events: the raising object plus a RangeChangedEventArgs.
    /// </summary>
    public delegate void RangeChangedHandler(object sender, RangeChangedEventArgs e);
    /// <summary>
    /// Members without a value count up from 0: Ninguno 0, Ciclicos 1, InteresMora 2,
    /// ProyeccionFinanciera 3, ProyeccionFinancieraInteres 4, RegistroDeRemisiones 5.
    /// ExpectativaPago = 6 therefore continues with no gap. NotSet, Remision, Financiacion and
    /// ConceptoCiclico are second names for 0, 5, 3 and 1, not new values. Enum.ToString does not
    /// define which name it returns for a shared value.
    /// </summary>
    public enum RecordTag
    {
        Ninguno,
        Ciclicos,
        InteresMora,
        ProyeccionFinanciera,
        ProyeccionFinancieraInteres,
        RegistroDeRemisiones,
        ExpectativaPago = 6,
        ExpectativaPagoConInteres = 7,
        InteresMoraGlobal = 8,
        MovimientoFacturado = 9,
        NotSet = Ninguno,
        Remision = RegistroDeRemisiones,
        Financiacion = ProyeccionFinanciera,
        /// <summary>
        /// Numbering resumes explicitly at 10 after the aliases. A member added right after an
        /// alias without a value would take that alias's value plus one; after Financiacion (3),
        /// for example, it would get 4 and repeat ProyeccionFinancieraInteres.
        /// </summary>
        CobroFinanciacion = 10,
        CobroFinanciacionIntereses = 11,
        Financieros = 12,
        FinancierosInter = 13,
        RemisionesFacturacionCargosDirectos = 14,
        ConceptoCiclico = Ciclicos,
    }
    /// <summary>
    /// Each constant's text equals its own name, so code using the constant and code using the
    /// literal key reach the same entry. The PN_ set mirrors the unprefixed names from
    /// ColorFondoPrimario to AsentoSecundario3 and adds transparency, font-size and control-style
    /// keys.
    /// </summary>
    public static class ResourceKeys
    {
        public const string NotBool = "NotBool";
        //Estas son las convencionales
        public const string ColorFondoPrimario = "ColorFondoPrimario";
        public const string ColorFondoEncabezadoAdvertencia = "ColorFondoEncabezadoAdvertencia";
        public const string ColorFondoBarraTareas = "ColorFondoBarraTareas";
        public const string ColorFondoAcentoClaro = "ColorFondoAcentoClaro";
        public const string ColorFondoEncabezadoClaro = "ColorFondoEncabezadoClaro";
        public const string ColorFondoEncabezadoOscuro = "ColorFondoEncabezadoOscuro";
        public const string ColorAlertaGrave = "ColorAlertaGrave";
        public const string ColorAlerta = "ColorAlerta";
        public const string RowColor = "RowColor";
        public const string ColorExito = "ColorExito";
        public const string ColorFuenteClaro = "ColorFuenteClaro";
        public const string ColorFuenteOscuro = "ColorFuenteOscuro";
        public const string ColorFuenteContraste = "ColorFuenteContraste";
        public const string ColorFuenteInactivo = "ColorFuenteInactivo";
        public const string BordeClaro = "BordeClaro";
        public const string GridLinesColor = "GridLinesColor";
        public const string AsentoPrincipal1 = "AsentoPrincipal1";
        public const string AsentoSecundario1 = "AsentoSecundario1";
        public const string AsentoPrincipal2 = "AsentoPrincipal2";
        public const string AsentoSecundario2 = "AsentoSecundario2";
        public const string AsentoPrincipal3 = "AsentoPrincipal3";
        public const string AsentoSecundario3 = "AsentoSecundario3";
        public const string DisabledBackGround = "DisabledBackGround";

        //Estas son las de EvvaRex
        public const string PN_ColorFondoPrimario = "PN_ColorFondoPrimario";
        public const string PN_ColorFondoEncabezadoAdvertencia = "PN_ColorFondoEncabezadoAdvertencia";
        public const string PN_ColorFondoBarraTareas = "PN_ColorFondoBarraTareas";
        public const string PN_ColorFondoAcentoClaro = "PN_ColorFondoAcentoClaro";
        public const string PN_ColorFondoEncabezadoClaro = "PN_ColorFondoEncabezadoClaro";
        public const string PN_ColorFondoEncabezadoOscuro = "PN_ColorFondoEncabezadoOscuro";
        public const string PN_ColorAlertaGrave = "PN_ColorAlertaGrave";
        public const string PN_ColorAlerta = "PN_ColorAlerta";
        public const string PN_RowColor = "PN_RowColor";
        public const string PN_ColorExito = "PN_ColorExito";
        public const string PN_ColorFuenteClaro = "PN_ColorFuenteClaro";
        public const string PN_ColorFuenteOscuro = "PN_ColorFuenteOscuro";
        public const string PN_ColorFuenteContraste = "PN_ColorFuenteContraste";
        public const string PN_ColorFuenteInactivo = "PN_ColorFuenteInactivo";
        public const string PN_BordeClaro = "PN_BordeClaro";
        public const string PN_GridLinesColor = "PN_GridLinesColor";
        public const string PN_AsentoPrincipal1 = "PN_AsentoPrincipal1";
        public const string PN_AsentoSecundario1 = "PN_AsentoSecundario1";
        public const string PN_AsentoPrincipal2 = "PN_AsentoPrincipal2";
        public const string PN_AsentoSecundario2 = "PN_AsentoSecundario2";
        public const string PN_AsentoPrincipal3 = "PN_AsentoPrincipal3";
        public const string PN_AsentoSecundario3 = "PN_AsentoSecundario3";
        public const string PN_Transparent = "PN_Transparent";
        public const string PN_BaseFontSize = "PN_BaseFontSize";
        public const string PN_FontSizeMegaGrande = "PN_FontSizeMegaGrande";
        public const string PN_FontSizeSuperGrande = "PN_FontSizeSuperGrande";
        public const string PN_FontSizeExtraGrande = "PN_FontSizeExtraGrande";
        public const string PN_FontSizeGrande = "PN_FontSizeGrande";
        public const string PN_FontSizeMediana = "PN_FontSizeMediana";
        public const string PN_FontSizePeque = "PN_FontSizePeque";
        public const string PN_FontSizeMini = "PN_FontSizeMini";

        /// <summary>
        /// Primary through Gray950 and their Brush forms pair up by the Brush suffix. PrimaryBrush
        /// and Primary are separate keys, not one entry.
        /// </summary>
        public const string Primary = "Primary";
        public const string Secondary = "Secondary";
        public const string Tertiary = "Tertiary";

        public const string White = "White";
        public const string Black = "Black";
        public const string Gray100 = "Gray100";
        public const string Gray200 = "Gray200";
        public const string Gray300 = "Gray300";
        public const string Gray400 = "Gray400";
        public const string Gray500 = "Gray500";
        public const string Gray600 = "Gray600";
        public const string Gray900 = "Gray900";
        public const string Gray950 = "Gray950";

        public const string PrimaryBrush = "PrimaryBrush";
        public const string SecondaryBrush = "SecondaryBrush";
        public const string TertiaryBrush = "TertiaryBrush";

        public const string WhiteBrush = "WhiteBrush";
        public const string BlackBrush = "BlackBrush";
        public const string Gray100Brush = "Gray100Brush";
        public const string Gray200Brush = "Gray200Brush";
        public const string Gray300Brush = "Gray300Brush";
        public const string Gray400Brush = "Gray400Brush";
        public const string Gray500Brush = "Gray500Brush";
        public const string Gray600Brush = "Gray600Brush";
        public const string Gray900Brush = "Gray900Brush";
        public const string Gray950Brush = "Gray950Brush";

        public const string Yellow100Accent = "Yellow100Accent";
        public const string Yellow200Accent = "Yellow200Accent";
        public const string Yellow300Accent = "Yellow300Accent";
        public const string Cyan100Accent = "Cyan100Accent";
        public const string Cyan200Accent = "Cyan200Accent";
        public const string Cyan300Accent = "Cyan300Accent";
        public const string Blue100Accent = "Blue100Accent";
        public const string Blue200Accent = "Blue200Accent";
        public const string Blue300Accent = "Blue300Accent";

        public const string TransparentImages = "TransparentImages";

        public const string ImgButtonBase = "ImgButtonBase";
        public const string PN_PopupBase = "PN_PopupBase";
        public const string PN_PopupBorder = "PN_PopupBorder";
        public const string PN_PopupSearchBorder = "PN_PopupSearchBorder";
        public const string PN_PopupHeader = "PN_PopupHeader";
        public const string PN_PopupButton = "PN_PopupButton";
        public const string PN_ErrorLabel = "PN_ErrorLabel";
        public const string PN_InLineButton = "PN_InLineButton";
        public const string PN_InLineLabel = "PN_InLineLabel";
        public const string PN_InLineLabelTitle = "PN_InLineLabelTitle";
        public const string PN_InLineLabelTitleDark = "PN_InLineLabelTitleDark";
        public const string PN_SearchResultsLabel = "PN_SearchResultsLabel";
        public const string PN_RoundedBorder = "PN_RoundedBorder";
        public const string PN_TotalLabel = "PN_TotalLabel";

        public const string OpcionesPosBtn = "OpcionesPosBtn";
        public const string ShortCutBtnShortcutStyle = "ShortCutBtnShortcutStyle";
        public const string PN_ShortCutButton = "PN_ShortCutButton";
        public const string PN_ShortCutPopupButton = "PN_ShortCutPopupButton"; 
        public const string PN_ShortCutPopupButtonAlertaGrave = "PN_ShortCutPopupButtonAlertaGrave";
        public const string PN_ShortCutButtonEstandar = "PN_ShortCutButtonEstandar";
        public const string PN_ShortCutButtonAlerta = "PN_ShortCutButtonAlerta";
        public const string PN_ShortCutButtonAlertaGrave = "PN_ShortCutButtonAlertaGrave";

        public const string PN_SymbolicButton = "PN_SymbolicButton";
    }
    /// <summary>
    /// Values are key names written as text. F02 holds "F2", and FlechaAbajo and FlechaArriba hold
    /// the keypad names NumPadDown and NumPadUp, which differ from Down and Up further down.
    /// </summary>
    public static class ShortCuts
    {
        public const string F02 = "F2";
        public const string F03 = "F3";
        public const string F04 = "F4";
        public const string F05 = "F5";
        public const string F06 = "F6";
        public const string F07 = "F7";
        public const string F08 = "F8";
        public const string F09 = "F9";
        public const string F10 = "F10";
        public const string F11 = "F11";
        public const string F12 = "F12";

        public const string FlechaAbajo = "NumPadDown";
        public const string FlechaArriba = "NumPadUp";

        public const string Incrementar = "NumPadAdd";
        public const string Disminuir = "NumPadSubtract";

        public const string Backspace = "Backspace";

        public const string Enter = "Enter";
        public const string NumPadEnter = "NumPadEnter";

        public const string DeleteNumPad = "NumPadDelete";
        public const string Delete = "Delete";

        public const string Escape = "Escape";

        public const string Period = "Period";

        public const string NumPadSeparator = "NumPadSeparator";
        public const string NumPadDecimal = "NumPadDecimal";

        public const string Shift = "LeftShift";

        public const string Down = "Down";
        public const string Up = "Up";
        public const string Left = "Left";
        public const string Right = "Right";

        /// <summary>
        /// Shift combinations are written "LeftShift+Fn". The Label set below holds the shorter
        /// "Shift+Fn", so a gesture string never equals its label.
        /// </summary>
        public const string ShiftF02 = "LeftShift+F2";
        public const string ShiftF03 = "LeftShift+F3";
        public const string ShiftF04 = "LeftShift+F4";
        public const string ShiftF05 = "LeftShift+F5";
        public const string ShiftF06 = "LeftShift+F6";
        public const string ShiftF07 = "LeftShift+F7";
        public const string ShiftF08 = "LeftShift+F8";
        public const string ShiftF09 = "LeftShift+F9";
        public const string ShiftF10 = "LeftShift+F10";
        public const string ShiftF11 = "LeftShift+F11";
        public const string ShiftF12 = "LeftShift+F12";

        public const string ShiftF02Label = "Shift+F2";
        public const string ShiftF03Label = "Shift+F3";
        public const string ShiftF04Label = "Shift+F4";
        public const string ShiftF05Label = "Shift+F5";
        public const string ShiftF06Label = "Shift+F6";
        public const string ShiftF07Label = "Shift+F7";
        public const string ShiftF08Label = "Shift+F8";
        public const string ShiftF09Label = "Shift+F9";
        public const string ShiftF10Label = "Shift+F10";
        public const string ShiftF11Label = "Shift+F11";
        public const string ShiftF12Label = "Shift+F12";
    }
    /// <summary>
    /// Members without a value run from Merlin 0 to Sistema 5. MerlinTask, Method and AsyncMethod
    /// are second names for 0, 2 and 3, and Advertencia = 6 continues right after Sistema.
    /// </summary>
    public enum TaskInfoType { Merlin, Message, RunMethod, RunAsyncMethod, LinkWithConfirmation, Sistema, MerlinTask = Merlin, Method = RunMethod, AsyncMethod = RunAsyncMethod,
        Advertencia = 6,
        Excel = 7,
        MenuOption = 8,
        Formulario = 9,
    }
    /// <summary>
    /// default(TipoInconsistencia) is 0, which is Inconsistencia (also Error, ERROR and General),
    /// not Ninguno, which is 8. Values 0, 1, 2, 3, 8 and 11 each carry more than one name. Some
    /// aliases chain, such as ALERTA = Alerta = Advertencia, which are all 1.
    /// </summary>
    public enum TipoInconsistencia
    {
        Inconsistencia = 0,
        Advertencia = 1,
        ErrorCritico = 2,
        Info = 3,
        ProcesoFinalizado = 4,
        ProcesoFinalizadoConErrores = 5,
        ProcesoFinalizadoConAdvertencias = 6,
        NoAplica = 7,
        Ninguno = 8,
        Critica = 9,
        CodigoNoExiste = 10,
        Excepcion = 11,
        Error = Inconsistencia,
        Warning = Advertencia,
        Informacion = Info,
        Posible_aviso = Advertencia,
        Icon = 12,
        ErrorBaseDeDatos = 13,
        Parametrizable = 14,
        // members the document engine (EngineFuncs) uses
        Bloqueo = 15,
        /// <summary>
        /// From Bloqueo = 15, the members without a value count up: Inspección 16,
        /// AdvertenciaRetenerSalvo 17, SoloNotificar 18, Errores 19, Correccion 20, Resultado 21,
        /// RequiereAprobacion 22, Iconsistencia_Suave 23, Errores_de_procesamiento 24, Critical 25,
        /// CatchException 26. CapturaManejada = 27 continues from there.
        /// </summary>
        Inspección,
        AdvertenciaRetenerSalvo,
        SoloNotificar,
        Errores,
        Correccion,
        Resultado,
        RequiereAprobacion,
        Iconsistencia_Suave,
        Errores_de_procesamiento,
        Critical,
        CatchException,
        ERROR = Inconsistencia,
        WARNING = Advertencia,
        ADVERTENCIA = Advertencia,
        Alerta = Advertencia,
        Informativo = Info,
        Information = Info,
        Informativa = Info,
        Aviso = Advertencia,
        CriticalError = ErrorCritico,
        Leve = Advertencia,
        General = Inconsistencia,
        Exception = Excepcion,
        ALERTA = Alerta,
        MENOR = Leve,
        /// <summary>
        /// Every new value from here on is explicit. A member without a value placed after MENOR
        /// (1) would become 2 and repeat ErrorCritico.
        /// </summary>
        CapturaManejada = 27,
        DatosIncorrectos = 28,
        Otra = 29,
        Referencia = 30,
        Required = 31,
        Silencio = 32,
        UNO = 33,
        UnaModal = 34,
        Validación = 35,
        Notice = Info,
        Adextual = 36,
        Aprobado = 37,
        Bloqueante = 38,
        Completado = 39,
        ConfirmacionModificable = 40,
        Detalle = 41,
        E = 42,
        ErrorNoCritico = 43,
        ErrorTrivial = 44,
        Exito = 45,
        Exitoso = 46,
        Fallido = 47,
        Fallo = 48,
        Guardando = 49,
        Incoherencia = 50,
        Integridad = 51,
        Log = 52,
        MensajeInconsecuente = 53,
        NoBloqueanteDocumento = 54,
        OperacionFallida = 55,
        OperacionInvalida = 56,
        Operación = 57,
        Rechazo = 58,
        Seguridad = 59,
        Throw = 60,
        Grave = ErrorCritico,
        INFORMATIVA = Info,
        NOTIFICACION_INFORMATIVA = Info,
        Ninguna = Ninguno,
        /// <summary>
        /// Cancelar = 61 continues after Throw (60); the alias names in between add no values.
        /// </summary>
        Cancelar = 61,
        Mensaje = 62,
        SomeCaution = 63,
        SomeFailed = 64,
    }
}
