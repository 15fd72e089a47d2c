namespace EvvaRex.Modelos.Shared.Printing.FastReport
{
    /// <summary>
    /// Metodo de impresión de FastReport.
    /// </summary>
    public enum PrintMethod
    {
        /// <summary>
        /// DocumentById is 0, so it is the value of an unset field.
        /// </summary>
        DocumentById,
        GenericReport,
        FromDocumentId = DocumentById,
        FromReportInfo = GenericReport,
        DocId = DocumentById,
    }
}
