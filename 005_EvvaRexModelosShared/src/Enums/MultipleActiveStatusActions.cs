namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Action recorded when many third parties are activated or inactivated at once.
    /// </summary>
    public enum MultipleActiveStatusActions
    {
        Inactivar = 1,
        Activar = 2,
    }
}
