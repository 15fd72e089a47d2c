using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Prints a document by its key; a header behavior holds one (PrintDocumentBase, or a subclass that
    /// prepares the print rows of its kind of document first).
    /// </summary>
    public interface IPrintDocument
    {
        Task PrintDocument(string idDocumento, DapperContext context, bool showMerlinDialog = false);
    }
}
