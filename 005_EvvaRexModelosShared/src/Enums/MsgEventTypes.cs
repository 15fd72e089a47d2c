namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Kinds of event passed between parts of the application. Members take implicit values from
    /// zero in declaration order, so inserting or reordering shifts every later number; add new
    /// members at the end if values are stored or sent as integers.
    /// </summary>
    public enum MsgEventTypes
    {
        /// <summary>
        /// First member, value zero, so it is also what a default or unset MsgEventTypes holds.
        /// </summary>
        Nan,
        BRPedido,
        BRAnularMesa,
        BRFactura,
        BRCen,
        DemandaPedido,
        DemandaDespacho,
        DemandaRupturas,
        AccessIdentidadNoVerificada,
        AccessIdentidadVerificada,
        AccessIdentidadVerificadaEntrada,
        AccessIdentidadVerificadaSalida,
        AccessIdentidadVerificadaErrTiempoMinimo,
        AccessIdentidadVerificadaErrSinCiclosNomina,
        /// <summary>
        /// The spelling differs from its neighbours, but it is the member name; code that parses or
        /// compares event names by text must use it as written.
        /// </summary>
        AccessIdentiddaVerificadaErrDemasiadosRegistros,
        AccessPublicarMensaje,
        AccessRequiereConexionAsistida,
        BrTrasladarMesa,
        BrTrasladoMesero,
        BrDividirCuenta,
        CVGTransaccion,
        AcopioRecogidaModificada,
        DocumentoBloqueado,
        PedidoCambioEstado,
        PedidoAdicionado,
        PedidoModificado,
        CVGTransaccionCreada,
        CVGTransaccionModificada,
        CVGTransaccionCancelada,
        CloseTab,
        ParametrosEmpresaChanged,
        LoadDummies,
        LoadDocument,
        CloseDummies,
        LocalTasks,
        ModificarPresupuesto,
        CrearPresupuesto,
        PresupuestoCreado,
        PresupuestoCancelado,
        CitaEliminada,
        CitaCreada,
        CitaModificada,
        CitaEstadoModificado,
        AbonarAPresupuestoPorAnticipo,
        GenerarQuickDocument,
        EstablecerPresupuestoRelacionado,
        FacturarCita,
        AddItemToQuickDock,
        Ocultar,
        FacturaConfirmada,
        AnularDocumentoQuickDoc,
        MostrarToolTip,
        OcultarToolTip,
        GenericClose,
        MascotaCreadaModificada,
        CambiosEnEmpleadoCita,
        ValidarEncabezadoDocumento,
        ValidarDetalleDocumento,
        SetDePruebasCambioDeEstado,
        EnviandoDocumentoFace,
        ImprimirDocumento,
        ComenzandoProcesoRemoto,
        EngineCommandsAbrirDoc,
        EngineCommandsAnularDoc,
        EngineDocumentCancelado,
        AbrirCaptura,
        CerrarCaptura,
        EditarItem,
        ItemCreado,
        TareaEnviarCorreoIniciada,
        ActualizacionDeReportesCloudIniciada,
        EnvioFacturacionCicloCambioEstado,
        WorkerFail,
        ExportToExcel,
        ParametrosEmpresa,
        OnRefreshRequested,
        OnMesseger
    }
}
