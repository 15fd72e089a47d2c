namespace EvvaRex.BussinessObjects.Printing
{
    /// <summary>
    /// Names of the paragraph styles of a PDF built by PdfBuilder; Normal is MigraDoc's base style, the others
    /// derive from it.
    /// </summary>
    public enum DocStyles
    {
        Normal,
        TituloSeccion,
        TituloItem,
        InfoEmpresa,
    }
}
