namespace EvvaRex.Common.Enums
{
    /// <summary>
    /// Define de donde proviene un Movimiento de Ventas/Compras
    /// </summary>
    public enum OrigenDelMovimiento
    {
        /// <summary>
        /// Su valor es el por defecto.
        /// </summary>
        SinEstablecer, //// Por defecto

        /// <summary>
        /// Proviene de Ventas / Compras
        /// </summary>
        ComprasVentas,

        /// <summary>
        /// Proviene de Remisiones
        /// </summary>
        Remisiones,

        /// <summary>
        /// Proviene de Pedidos
        /// </summary>
        Pedidos
    }
}
