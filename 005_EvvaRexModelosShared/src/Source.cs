/*
 * A two-value marker whose first member, Nan, is the default zero.
 */
namespace EvvaRex.Modelos.Shared
{
    public enum Source
    {
        Nan,
        Binding
    }
}
