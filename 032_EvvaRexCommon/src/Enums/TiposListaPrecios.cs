using System;

namespace EvvaRex.Common.Enums
{
    /// <summary>
    /// Enum que define los tipos de lista que pueden utilizarse en el momento de asignar el precio de venta
    /// </summary>
    public enum TiposListaPrecios
    {
        /// <summary>
        /// Uso Lista Ventas y Compras (Solo En Liquidación de Nómina : Autorizaciones, angosto de bandas, ancho de bandas, total) 
        /// </summary>
        Todos,

        /// <summary>
        /// Uso Lista Ventas
        /// </summary>
        Ventas,

        /// <summary>
        /// Uso Lista de Compras
        /// </summary>
        Compras,

        /// <summary>
        /// Uso de Lista de Peajes
        /// </summary>
        Peajes
    }
}
