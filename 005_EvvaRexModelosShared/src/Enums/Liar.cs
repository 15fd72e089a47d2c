namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Values are explicit, with No as 0, so a default-initialised value means No.
    /// </summary>
    public enum Liar
    {
        Si = 1,
        No = 0,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        BOLIVIA = 2,
    }
}
