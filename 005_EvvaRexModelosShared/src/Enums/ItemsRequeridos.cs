namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// BaresRestaurantes is the implicit 0 default.
    /// </summary>
    public enum ItemsRequeridos
    {
        BaresRestaurantes,
        NoBaresRestaurantes,
        Todos,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        Null = 3,
    }
}
