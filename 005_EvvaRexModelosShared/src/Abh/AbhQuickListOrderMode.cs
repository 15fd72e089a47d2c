/*
 * Three ordering modes valued one to three, so a default-initialized value (zero) matches none of
 * them.
 */
namespace EvvaRex.Modelos.Shared.Abh
{
    public enum AbhQuickListOrderMode
    {
        PorLinea = 1,

        PorGrupo = 2,

        PorDemanda = 3
    }
}
