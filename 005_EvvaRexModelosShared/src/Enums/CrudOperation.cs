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
        /// <summary>E-commerce sync: the item is not published and the shop no longer has it; only the local link is cleared.</summary>
        READDELETE,
        CREATE = Add,
        UPDATE = Update,
        DELETE = Delete,
        NONE = None,
        Create = Add,
        Modify = Update,
        Insert = Add,
        NoOperation = None,
        Nothing = NoOperation,
        Actualizado = Update,
        Insertado = Add,
        Ninguna = None,
    }
}
