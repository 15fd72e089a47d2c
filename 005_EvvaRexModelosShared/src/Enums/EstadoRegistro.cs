namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// State of a stored row such as an item serial (IntEstado).
    /// </summary>
    public enum EstadoRegistro
    {
        ACTIVO = 1,
    }
}
