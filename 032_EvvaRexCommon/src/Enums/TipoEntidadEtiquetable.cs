namespace EvvaRex.Common.Enums
{
    /// <summary>
    /// Indica a quien pertenece la etiqueta
    /// </summary>
    public enum TipoEntidadEtiquetable
    {
        /// <summary>
        /// No Definido
        /// </summary>
        NoDefinido,

        /// <summary>
        /// Defineca que la etiqueta pertenece a un item
        /// </summary>
        Items,

        /// <summary>
        /// Defineca que la etiqueta pertenece a un tercero
        /// </summary>
        Terceros
    }
}
