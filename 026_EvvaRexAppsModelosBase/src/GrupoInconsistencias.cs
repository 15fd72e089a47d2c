/*
 * Names the groups an inconsistency can belong to, so a state can extract or clean one group.
 * Todas is the default group and is matched like any other value.
 */
namespace EvvaRex.Apps.Modelos.Base
{
    public enum GrupoInconsistencias
    {
        Todas,
        EstadoDelPedido,
        ParametrosInventario,
        RequisitosProduccion,
        ValidarDetalle,
        BloqueoDocumentos,
        ParametrosConfiguracion,
        Filtros,
        DocumentoProtegido,
        ProcesarRetenciones,
        OtrosMovimientosContables,
        InventarioDetalleLote,
        InventarioMovLote,
        ConfirmarDocumento,
        ErroresGenerales,
        ErroresDeImportacionEstructura,
        ErroresDeImportacionConsistencia
    }
}
