/*
 * Unit-of-measure kinds; the numbering skips 3, and 0 and 3 name no member.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TipoUM
    {
        PESO=1,
        VOLUMEN=2,
        LONGITUD=4,
        SUPERFICIE=5,
        ENUMERADOS=6,
        TEMPERATURA=7,
        TIEMPO=8
    }
}
