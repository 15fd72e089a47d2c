/*
 * Duration units from Seconds = 0 up to Days = 3.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum DurationUnit
    {
        Seconds,
        Minutes,
        Hours,
        Days,
    }
}
