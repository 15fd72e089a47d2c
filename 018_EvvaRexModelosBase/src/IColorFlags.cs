/*
 * Colours any IColorFlags entry by state. HandleState looks the state up in the two shared static
 * tables and writes the matching colour strings.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.Modelos.Base
{
    public static class IColorFlagsHelper
    {
        /// <summary>
        /// Background colour for each state, as "#AARRGGBB" hex strings with full alpha.
        /// </summary>
        public static Dictionary<IColorFlagsState, string> BackGroundColors = new Dictionary<IColorFlagsState, string>()
        {
            { IColorFlagsState.NoState, "#FFFFFFFF" },//color blanco
            { IColorFlagsState.NormalState, "#FF88E6BE" },
            { IColorFlagsState.WarningState, "#FFF3B5A4" },
            { IColorFlagsState.ErrorState, "#FF000000"},
        };
        /// <summary>
        /// Foreground colour for each state, paired with the background entry of the same key.
        /// </summary>
        public static Dictionary<IColorFlagsState, string> ForeGroundColors = new Dictionary<IColorFlagsState, string>()
        {
            { IColorFlagsState.NoState, "#FF000000" },
            { IColorFlagsState.NormalState, "#FF000000" },//Negro
            { IColorFlagsState.WarningState, "#FF000000" },
            {IColorFlagsState.ErrorState, "#FFFFFFFF" },
        };
        public static void HandleState(IColorFlags entry, IColorFlagsState state)
        {
            // If the state is missing from a table, FirstOrDefault yields a default pair, so the
            // colour becomes null.
            entry.BackGroundColor = IColorFlagsHelper.BackGroundColors.Where(x => x.Key == state).FirstOrDefault().Value;
            // entry.State is not written here, only the two colours.
            entry.ForeGroundColor = IColorFlagsHelper.ForeGroundColors.Where(x => x.Key == state).FirstOrDefault().Value;
        }
    }
    public interface IColorFlags
    {
        string BackGroundColor{ get; set; }
        string ForeGroundColor { get; set; }
        IColorFlagsState State { get; set; }
    }
    public enum IColorFlagsState
    {
        /// <summary>
        /// NoState is 0, the enum's default value.
        /// </summary>
        NoState = 0,
        NormalState = 1,
        WarningState = 2,
        ErrorState = 3,
    }
}
