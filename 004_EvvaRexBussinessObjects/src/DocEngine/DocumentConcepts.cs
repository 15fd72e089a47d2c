namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Access order of the line concepts of the other income and expense documents: lines with no
    /// concept, the income or expense lines, and the withholdings.
    /// </summary>
    public enum DocumentConcepts
    {
        SINCONCEPTO,
        OTROSINGRESOS,
        RETENCIONFUENTE
    }

    /// <summary>
    /// Access order of the line concepts of documents with a single kind of line.
    /// </summary>
    public static class DetConceptType
    {
        public const int Comentario = 1;
    }
}
