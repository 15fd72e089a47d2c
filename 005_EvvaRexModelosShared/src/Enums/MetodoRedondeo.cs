/*
 * Rounding modes numbered 1 to 4; a default zero matches none.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum MetodoRedondeo
    {
        Round = 1, Floor, Ceiling, Ninguno
    }
}
