/*
 * Tells whether the start date, end date or both changed.
 */
namespace EvvaRex.Helpers
{
    public enum DateRangeChanges
    {
        StartDate,
        EndDate,
        StartDateAndEndDate
    }
}
