namespace EvvaRex.Modelos.Shared.Abh
{
    /// <summary>
    /// Members have implicit values from zero, so reordering changes stored numbers.
    /// </summary>
    public enum LogisticaABH
    {
        Mesa,
        AutoServicio,
        Habitacion,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        Pickup = 3,
    }
}
