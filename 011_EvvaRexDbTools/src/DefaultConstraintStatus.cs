/*
 * Names four states for a default constraint: none, remove, create or change.
 */
namespace EvvaRex.DbTools
{
    public enum DefaultConstraintStatus
    {
        None,
        MustBeRemoved,
        MustBeCreated,
        MustBeChanged
    }
}
