namespace EvvaRex.Common.Enums
{
    /// <summary>
    /// Define las Operaciones Crud que pueden hacerse con un modelo Generico
    /// </summary>
    public enum CrudeOperations
    {
        /// <summary>
        /// Indica que la Operselección Crud sea tipo Adicionar
        /// </summary>
        Add,

        /// <summary>
        /// Indica que la selección Crud sea tipo Eliminar
        /// </summary>
        Delete,

        /// <summary>
        /// Indica que la selección Crud sea tipo Upadate 
        /// </summary>
        Update,

        /// <summary>
        /// Indica que la selección Crud sea tipo Eliminar, pero que deba eliminar en cascada todas sus dependencias
        /// </summary>
        DeleteAll,

        /// <summary>
        /// Indica que la selección Crud sea tipo Seleccionar (at)
        /// </summary>
        Get,

        /// <summary>
        /// Indica que la selección Crud sea tipo Seleccionar (All)
        /// </summary>
        GetAll,

        /// <summary>
        /// Indica que la seleccion tipo Crud es nula
        /// </summary>
        None,

        Remove
    }
}
