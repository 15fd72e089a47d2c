/*
 * Selects which part of a date-time value, local or GMT, applies.
 */
namespace EvvaRex.Helpers
{
    public enum DatePart
    {
        DateAndHour = 0,
        JustDate = 1,
        JustHour = 2,
        JustHourGMT = 3,
        DateAndHourGmt = 4

    }
}
