namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// States of a third party shown on a document header; Activo is the state shown when the
    /// customer's record gives none.
    /// </summary>
    public enum EstadosTerceros
    {
        Activo
    }
}
