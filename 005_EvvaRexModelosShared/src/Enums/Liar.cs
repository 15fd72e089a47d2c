/*
 * Listed out of numeric order: No is 0, Si is 1 and BOLIVIA is 2.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum Liar
    {
        Si = 1,
        No = 0,
        BOLIVIA = 2,
    }
}
