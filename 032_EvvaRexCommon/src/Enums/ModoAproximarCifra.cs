using System.ComponentModel;

namespace EvvaRex.Common.Enums
{
    /// <summary>
    /// En los lenguajes de programación, existen cuatro tipos básicos de aproximación de números:
    /// Truncar, que consiste en eliminar los decimales:
    /// Redondear, que consiste en truncar y sumar 1 al número anterior si el número que acabas de truncar es igual o mayor que 5.
    /// Redondear +, que consiste en truncar y sumar 1 al número anterior incondicionalmente.
    /// Redondear -, que consiste en truncar y quedarse en el número anterior incondicionalmente.
    /// </summary>
    public enum ModoAproximarCifra
    {
        /// <summary>
        /// Values are explicit and have gaps (no 2, 8, 13 or 18), so a stored number must match one
        /// of these exactly; casting an unlisted number still compiles.
        /// </summary>
        [Description("No Aproximar Valores.")]
        NoAproximar = 1,
        [Description("Aproximar el valor a la unidad de la moneda.")]
        AproximarAlaMoneda = 3,
        [Description("Redondear Matemáticamente Sin Decimales.")]
        RedondearSinDecimales = 4,
        [Description("Redondear a las Decenas.")]
        RedondearADecenas = 5,
        [Description("Redondear a las Centenas.")]
        RedondearACentenas = 6,
        [Description("Redondear a los Miles.")]
        RedondearAMiles = 7,
        /// <summary>
        /// Values 9 to 12 name rounding up to the next unit, ten, hundred or thousand.
        /// </summary>
        [Description("Redondear al Entero Superior.")]
        ProximoEntero = 9,
        [Description("Redondear a la Decena Superior.")]
        ProximaDecena = 10,
        [Description("Redondear a la Centena Superior.")]
        ProximaCentena = 11,
        [Description("Redondear al Millar Superior.")]
        ProximoMil = 12,
        /// <summary>
        /// Values 14 to 17 name rounding down to the previous unit, ten, hundred or thousand.
        /// </summary>
        [Description("Redondear al Entero Anterior.")]
        EnteroAnterior = 14,
        [Description("Redondear a la Decena Anterior.")]
        DecenaAnterior = 15,
        [Description("Redondear a la Centena Anterior.")]
        CentenaAnterior = 16,
        [Description("Redondear al Millar Anterior.")]
        MilAnterior = 17,

        /// <summary>
        /// Values 19 to 21 have no Description attribute, unlike the other members.
        /// </summary>
        Al50Anterior = 19,
        RedondearA50 = 20,
        Al50Siguiente = 21
    }
}
