/*
 * Log event kinds; NaN is 0, the default value when no event kind is set.
 */
namespace EvvaRex.Common.Enums
{
    public enum LogEvents
    {
        NaN = 0,
        Create = 1,
        Modify = 2,
        Print = 3,
        Cancel = 4,
        AddRecord = 5,
        DeleteRecord = 6,
        ModifyRecord = 7,
        JustLogRecord = 8,
        LogLostCreatedAgain = 9
    }
}
