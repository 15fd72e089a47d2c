/*
 * Two members, Right = 0 and Left = 1, each with a DescriptionAttribute text.
 */
using System.ComponentModel;

namespace EvvaRex.Common.Proccess
{
    public enum Position
    {
        [Description("Derecha")]
        Right,
        [Description("Izquierda")]
        Left,
    }
}
