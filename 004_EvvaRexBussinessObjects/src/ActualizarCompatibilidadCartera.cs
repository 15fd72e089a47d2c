namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// How far a document is brought into the receivables of EvvaRex: the mode handed to
    /// CarteraBO.ProcesarDocumentoAsync, and the marks that CompatibilidadCartera of the document
    /// header holds for the documents still to be converted (SoloEncabezado, ConEncabezadoArchivo).
    /// </summary>
    public enum ActualizarCompatibilidadCartera
    {
        Todo = 0,
        Todos = Todo,
        SoloEncabezado = 1,
        ConEncabezadoArchivo = 2,
        CompatibilidadCartera = 3
    }
}
