namespace EvvaRex.Modelos.Shared.Enums
{
    public enum PrintAfterSend
    {
        Yes = 0,
        No=1,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        AskFirst = 2,
        NoImprimir = No,
        DoNotPrint = No,
    }
}
