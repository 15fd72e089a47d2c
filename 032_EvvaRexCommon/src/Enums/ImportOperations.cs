/*
 * Import action for each record; Update is 0, so it is the default.
 */
namespace EvvaRex.Common.Enums
{
    public enum ImportOperations
    {
        Update              = 0,
        Create              = 1,
        Ignore              = 2
    }
}
