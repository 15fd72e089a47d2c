namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// States of an appointment detail that the engine sets (NumEstado of Merlin_Citas_Detalle,
    /// NumIdEstado of Merlin_Citas_Estados).
    /// </summary>
    public enum CitaServicioEstadoEnum
    {
        ReservadoConFactura = 0
    }
}
