namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Whether cleaning up or loading another document in the editor (InteractiveDocumentsBO.CleanUp,
    /// LoadDocument) may void the dummy document left open.
    /// </summary>
    public enum AnularDocumento
    {
        NoPermite,
        Permite
    }
}
