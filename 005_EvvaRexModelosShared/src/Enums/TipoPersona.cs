/*
 * Person type: Nan (0, the default), Juridica 1, Natural 2.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TipoPersona
    {
        Nan=0,
        Juridica=1,
        Natural=2
    }
}
