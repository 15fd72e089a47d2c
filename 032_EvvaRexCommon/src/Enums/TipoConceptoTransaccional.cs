namespace EvvaRex.Common.Enums
{
    /// <summary>
    /// Define los distintos tipos de conceptos transaccionales.
    /// </summary>
    public enum TipoConceptoTransaccional
    {
        /// <summary>
        /// Conceptos Transaccionales de Ventas
        /// </summary>
        Venta,

        /// <summary>
        /// Conceptos Transaccionales de Compras
        /// </summary>
        Compra,

        /// <summary>
        /// Conceptos Transaccionales de Otros Ingresos
        /// </summary>
        OtrosIngresos,

        /// <summary>
        /// Conceptos Transaccionales de Otros Egresos
        /// </summary>
        OtrosEgresos,

        /// <summary>
        /// Conceptos Transaccionales de Anticipos en Ventas
        /// </summary>
        AnticiposEnVentas,

        /// <summary>
        /// Conceptos Transaccionales de Anticipos en Compras
        /// </summary>
        AnticiposEnCompras,

        /// <summary>
        /// Conceptos Transaccionales de Notas Por Aplicar Compras
        /// </summary>
        NotasxAplicarCompras,

        /// <summary>
        /// Conceptos Transaccionales de Notas Por Aplicar Ventas
        /// </summary>
        NotasxAplicarVentas,

        /// <summary>
        /// Sin concepto transaccional.
        /// </summary>
        Ninguno
    }
}
