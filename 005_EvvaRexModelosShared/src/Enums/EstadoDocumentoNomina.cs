namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Values are explicit; PorGenerar is 0 and so the default.
    /// </summary>
    public enum EstadoDocumentoNomina
    {
        PorGenerar = 0,
        Vigente = 1,
        Reemplazado = 2,
        Eliminado = 3,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        Aprobado = 4,
        Transmitido = 5,
    }
}
