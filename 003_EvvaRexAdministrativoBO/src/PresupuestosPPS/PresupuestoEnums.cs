namespace EvvaRex.Administrativo.BO.PresupuestosPPS
{
    /// <summary>
    /// Mode of a quote (stored as Merlin_MovimientoDocumentosFacturacion_Enc.ModoPresupuesto).
    /// </summary>
    public enum ModoPresupuesto
    {
    }

    /// <summary>
    /// State of a quote (stored as Merlin_MovimientoDocumentosFacturacion_Enc.EstadoPresupuesto).
    /// </summary>
    public enum EstadoPresupuesto
    {
    }
}
