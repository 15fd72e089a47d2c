/*
 * Discount modes 0 to 5; Ninguno, SinDescuentos and SinDescuento all share the default zero.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum ModoDescuento
    {
        Ninguno =0,
        Porcentaje,
        Valor,
        SinDescuentos = Ninguno,
        RebajaDirecta = 3,
        SoloImpuestosVentas = 4,
        Uvt = 5,
        SinDescuento = SinDescuentos,
    }
}
