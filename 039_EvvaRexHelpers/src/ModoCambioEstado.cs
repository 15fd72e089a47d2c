/*
 * Distinguishes interactive, programmatic and internal modes of a state change.
 */
namespace EvvaRex.Helpers
{
    public enum ModoCambioEstado
    {
        Interactivo = 0,
        Programatico = 1,
        Interno = 2,
    }
}
