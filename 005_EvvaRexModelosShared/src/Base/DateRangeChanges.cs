/*
 * Three values marking whether the start date, end date or both changed.
 */
namespace EvvaRex.Modelos.Shared.Base
{
    public enum DateRangeChanges
    {
        StartDate,
        EndDate,
        StartDateAndEndDate
    }
}
