/*
 * Record kinds Estandar 0, CruzarFinanciacion 1 and Virtual 2, each with a text that
 * DescriptionAttribute exposes through reflection.
 */
using System.ComponentModel;

namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TipoDeRegistro
    {
        [Description("Registro generado por operaciones estandar de compra / venta")]
        Estandar,
        [Description("Registro que se genera cuando se va a cruzar un registro de una financiacion")]
        CruzarFinanciacion,
        [Description("Registro que se genera cuando se recauda una financiación para cruzar el documento Aviso de cobro")]
        Virtual,

    }
}
