namespace EvvaRex.Modelos.Shared.Enums
{
    public enum ModeloCapturaPedidos
    {
        /// <summary>
        /// NoDefinido takes zero, so an unset field reads as undefined.
        /// </summary>
        NoDefinido, Predistribuido, Estandar
    }
}
