namespace EvvaRex.Modelos.Shared.Printing.FastReport
{
    /// <summary>
    /// Both enums here default to their first member, OneByOne and Local.
    /// </summary>
    public enum PrintProccessMode
    {
        OneByOne,
        Append,
        Preview,
        Queue,
        PrintDocumentDirect
    }
    public enum ModoProceso
    {
        Local,
        Remote,
        LocalWithLocalDataSources,
    }
}
