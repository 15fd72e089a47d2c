/*
 * Total components numbered by position from Cantidad = 0 to BaseDelImpuesto = 11, where only the
 * first six have descriptions.
 */
using EvvaRex.Attributes;
using System.ComponentModel;
using System;

namespace EvvaRex.Modelos.Shared.Enums
{
    public enum ItemDelTotal
    {
        [Enum(Description = "Cantidad de ítems sin diferenciar presentación")]
        Cantidad,
        [Enum(Description = "Total de Ítems")]
        Items,
        [Enum(Description = "Total de Rentenciones")]
        Retenciones,
        [Enum(Description = "Total de Deducciones")]
        Deducciones,
        [Enum(Description = "Total de Impuestos")]
        Impuestos,
        /// <summary>
        /// The blank line below leaves this description attached to TotalGeneral (5).
        /// </summary>
        [Enum(Description = "Total General")]

        TotalGeneral,
        Descuentos,
        Flete,
        AIU_A,
        AIU_I,
        AIU_U,
        BaseDelImpuesto
    }
}
