namespace EvvaRex.Administrativo.BO.PresupuestosPPS
{
    /// <summary>
    /// Mode of a quote (stored as Merlin_MovimientoDocumentosFacturacion_Enc.ModoPresupuesto); no file names its values.
    /// </summary>
    public enum ModoPresupuesto
    {
    }

    /// <summary>
    /// State of a quote (stored as Merlin_MovimientoDocumentosFacturacion_Enc.EstadoPresupuesto); no file names its values.
    /// </summary>
    public enum EstadoPresupuesto
    {
    }
}
