namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// A warning entry of a process state (EstadoProceso.Advertencias, NotificationInfo.Advertencia):
    /// an InfoEstado of type Advertencia, so it never counts as an inconsistency.
    /// </summary>
    public class Advertencia : InfoEstado
    {
        public Advertencia()
        {
            Tipo = TipoInconsistencia.Advertencia;
        }
    }
}
