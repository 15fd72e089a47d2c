/*
 * Selects the full or basic ESC/POS command set; values start at 1, so an unset field holds 0,
 * which matches no member.
 */
namespace EvvaRex.Modelos.Shared.Printing
{    
    public enum EscPosCommandSet
    {
        FullCommandSet = 1,
        BasicCommandSet = 2
    }
}
