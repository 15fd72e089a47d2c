namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Kind of a third party's other address.
    /// </summary>
    public enum TipoDireccionEnum
    {
        Residencia = 1,
    }
}
