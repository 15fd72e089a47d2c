namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// States a tracked transaction (a shipping guide) goes through.
    /// </summary>
    public enum EstadoTransacciones
    {
        GuiaRemitida = 1
    }
}
