namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Members take implicit values 0 to 7 by order, so inserting a member shifts every value after
    /// it.
    /// </summary>
    public enum CrudOperation
    {
        Add,
        Delete,
        Update,
        DeleteAll,
        Get,
        GetAll,
        None,
        NetworkError,
        Create = Add
    }
}
