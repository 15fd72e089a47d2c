/*
 * Environments are numbered 1 to 8, and the later names are aliases. For example,
 * HabilitacionEnEmpresa equals Pruebas (2), and the accented or English spellings equal their base
 * values.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum Ambiente
    {
        Produccion = 1,
        Pruebas = 2,
        NaN = 3,
        Habilitacion = 4,
        ProduccionHabilitacion = 5,
        DianProd = 6,
        LanretixProd = 7,
        PruebasSet = 8,
        HabilitacionEnEmpresa = Pruebas,
        Producción = Produccion,
        Production = Produccion,
        Habilitación = Habilitacion,
    }
}
