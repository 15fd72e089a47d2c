/*
 * Names two SQL versions, V2008R2 at 0 and V2017 at 1.
 */
namespace EvvaRex.Modelos.Shared.Tests
{
    public enum SqlVersion
    {
        V2008R2,
        V2017,
    }
}
