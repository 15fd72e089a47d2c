/*
 * Rounding methods matching the ROUND, CEILING and FLOOR keywords in Constantes.
 */
namespace EvvaRex.Common.Enums
{
    public enum MetodoRedondeo
    {
        Round               = 0,
        Ceiling             = 1,
        Floor               = 2
    }
}
