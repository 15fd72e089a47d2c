/*
 * Two members, implicitly 0 and 1, each with a DescriptionAttribute text.
 */
using System.ComponentModel;

namespace EvvaRex.Common.Enums
{
    public enum OperacionesHotel : int
    {
        [Description("Check In")]
        CheckIn,
        [Description("Check Out")]
        CheckOut
    }
}
