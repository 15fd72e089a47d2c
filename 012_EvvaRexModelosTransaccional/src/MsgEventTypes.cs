/*
 * Enumerates message event types, numbered from 1 in declared order, so each member's value
 * depends on its position.
 */
namespace EvvaRex.Modelos.Transaccional
{
    public enum MsgEventTypes
    {
        /// <summary>
        /// Starting at 1 leaves 0 unnamed, so an unset value matches no event type.
        /// </summary>
        BRPedido = 1,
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
        AccessIdentiddaVerificadaErrDemasiadosRegistros,
        AccessPublicarMensaje,
        AccessRequiereConexionAsistida,
        /// <summary>
        /// Values continue by position: BrTrasladarMesa is 17 and CloseApp 35.
        /// </summary>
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
        /// <summary>
        /// The trailing comma is allowed; a member added after it would take 36.
        /// </summary>
        CloseApp,
    }
}
