/*
 * Two FastReport mode lists: in PrintProccessMode, PrintDirect and MostrarUsuario alias
 * PrintDocumentDirect (4) and Preview (2); ModoProceso names three process locations.
 */
namespace EvvaRex.Modelos.Shared.Printing.FastReport
{
    public enum PrintProccessMode
    {
        OneByOne,
        Append,
        Preview,
        Queue,
        PrintDocumentDirect,
        Dinamico = 5,
        Print = 6,
        PrintWithoutConfiguration = 7,
        PrintDirect = PrintDocumentDirect,
        MostrarUsuario = Preview,
    }
    public enum ModoProceso
    {
        Local,
        Remote,
        LocalWithLocalDataSources,
    }
}
