/*
 * Gives each kind of message a distinct integer code from 0 to 166. The first 132 members,
 * Navigated through CloseTabByGuid, take implicit values in declaration order. The rest are pinned
 * explicitly, so the sequence runs on without gaps or repeats. Because the codes are plain
 * integers, any value stored or compared as a number depends on the declaration order staying as
 * it is.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum MessageType
    {
        /// <summary>
        /// Navigated is 0, so a default or unset MessageType field reads as Navigated.
        /// </summary>
        Navigated, StartBackGroundProgress, StopBackGroundProgress,
        UpdateBackGroundProgress, CheckDefaultData, HideMainMenu
        , ShowMainMenu, CargarDetalleUbicacion, PedidoNuevo
        , PedidoModificar, ActualizarTitulo, Ocupado
        , ValidarLicencia
        , RefreshItems, Tercero, ModotrasladarUbicacion
        , CrearAutoServicio, TrasladadoACxC, UnHandledText
        , PushReceived, AccesoFacil, QuitarmisBloqueos
        , ActualizarUsuario, PrintInvoice, ErrorTrasladoCxC
        , CrearPersona, CrearDomicilio, PrepararPOS
        , Error, BarcodeReaded, CopyTrace
        , LoadDummie, PrepararPagoPos, ValueChanged, EditValue, SelectValue
        , SupervisionRequest, SupervisionStateChanged, NuevoDocumentoPos
        , PrepararTrasladoPosCxC, StartInproccess, StopInProccess, UpdateProccess
        , LaunchMauiSearch, MauiSearchResult, MauiSearchCanceled, PrepararCorteX
        , AuthorizeRequest, StartLocalServerProccess, StopLocalServerProccess, PedidoCambioEstado
        , EnviandoDocumentoFace, ComenzandoProcesoRemoto, PedidoModificado, PedidoAdicionado, EditarItem
        , SavedItem, CrearItem, EnvioFacturacionCicloCambioEstado, CloseTab, ImprimirDocumento
        , EngineCommandsAbrirDoc, LoadDummies, CloseDummies, LoadDocument, ParametrosEmpresaChanged
        , LocalTasks, LaunchActivation, AbrirCaptura, CerrarCaptura, DocumentoOcupado
        , DocumentoNoOcupado, ReprocesoFinalizado, DocumentoConfirmado, SetDePruebasCambioDeEstado, GenericClose
        , DocumentoImportado, ItemCreado, CloseMenu, MostrarToolTip, OcultarToolTip
        , CambiosEnEmpleadoCita, CitaEliminada, CitaCreada, CitaModificada , CitaEstadoModificado, MascotaCreadaModificada
        , WorkerFail, PresupuestoCreado, PresupuestoCancelado , ModificarPresupuesto, CrearPresupuesto, FacturarCita
        , FacturaConfirmada, Ocultar, AnularDocumentoQuickDoc , GenerarQuickDocument
        , ValidarDetalleDocumento, ExportToExcel, MenuTask, ProcesarNotificaciones
        , RestartMenu, OpenMenu, ActualizacionDeReportesCloudIniciada, PrintReports
        , EstablecerPresupuestoRelacionado, PopAll, Fixed, AgregarEtiqueta, PrepararAutorizacionTrasladoCxC
        , ImpuestosDelItemModificados, LaunchParkingCheckout
        , ElementSaved, Todos,
        // members the document engine (EngineFuncs) uses
        DocSaveStart,
        DocSaveEnd,
        DisableActions,
        CancelarCitaReserva,
        REORGANIZAR,
        EngineCaptures,
        RunTask,
        RunTaskType,
        SendingNotifications,
        EjecturandoProcedimientoLocal,
        ExportarReporteAExcel,
        Lista_Concepto_Liquidacion_Item_Agregado,
        PrintDocumentById,
        LaunchEngineCapture,
        BeginOperation,
        OperationCompleted,
        ActualizaPanelCxC,
        /// <summary>
        /// CloseTabByGuid is 131, the last implicit value. A member inserted anywhere above shifts
        /// every later implicit code by one. That would move this member onto 132, the value
        /// CiclodeNomina holds, and the two names would then share one value.
        /// </summary>
        CloseTabByGuid,
        /// <summary>
        /// Explicit values start here at 132, continuing exactly where the implicit run ends, so no
        /// code is skipped or reused.
        /// </summary>
        CiclodeNomina = 132,
        EditClass = 133,
        Etiquetas = 134,
        GestionDemanda = 135,
        ITEM_Guardado = 136,
        Informacion = 137,
        RecargarRegistroActual = 138,
        RefreshOnBlur = 139,
        ReporteAbierto = 140,
        ReporteErrores = 141,
        ReporteInconsistencias = 142,
        SelectedTreeViewItemChanged = 143,
        ShowPrintPreview = 144,
        ItemChanged = 145,
        ItemCodeChanged = 146,
        ActualizarReporteNomina = 147,
        ArmonizaRutasInvoke = 148,
        BegInvoke = 149,
        ClearCacheObjects = 150,
        DevolverEnfoqueAMaestroItems = 151,
        DocumentoFacturaNominaActualizada = 152,
        FACE_EnviarDocumento = 153,
        InfoProceso = 154,
        ListenTransaction = 155,
        LoadDocumentInvoke = 156,
        NuevaEtiqueta = 157,
        PrintPosDocument = 158,
        Recargar = 159,
        RevisarEnvioNominaElectronica = 160,
        RevisarNominaAceptada = 161,
        Search = 162,
        TabNavigation = 163,
        Tesoreria = 164,
        TicketSupervisionado = 165,
        /// <summary>
        /// ShowProgressPanel holds the highest code, 166; a member added after it without a value
        /// gets 167.
        /// </summary>
        ShowProgressPanel = 166,
    }
}
