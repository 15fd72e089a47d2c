/*
 * Names the two operands a formula accepts: numerator and denominator.
 */
namespace EvvaRex.Modelos.Shared.Admin
{
    public enum ValidFormulaParms
    {
        Numerator,
        Denominator
    }
}
