/*
 * Colours an entry from its state, using two lookup tables of ARGB hex strings keyed by
 * IColorFlagsState. One table supplies the background and the other the text colour.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Enums
{
    public static class IColorFlagsHelper
    {
        /// <summary>
        /// Each lookup scans its dictionary. For a state missing from a table, FirstOrDefault
        /// returns the default pair, so that colour is set to null rather than throwing.
        /// </summary>
        public static void HandleState(IColorFlags entry, IColorFlagsState state)
        {
            entry.BackGroundColor = BackGroundColors.Where(x => x.Key == state).FirstOrDefault().Value;
            entry.ForeGroundColor = ForeGroundColors.Where(x => x.Key == state).FirstOrDefault().Value;
        }

        /// <summary>
        /// Colours are #AARRGGBB strings with full alpha. The error state pairs a black background
        /// with white text, the reverse of the other states.
        /// </summary>
        public static Dictionary<IColorFlagsState, string> BackGroundColors = new Dictionary<IColorFlagsState, string>
        {
            { IColorFlagsState.NoState, "#FFFFFFFF" },
            { IColorFlagsState.NormalState, "#FF88E6BE" },
            { IColorFlagsState.WarningState,"#FFF3B5A4" },
            { IColorFlagsState.ErrorState, "#FF000000" },
        };

        public static Dictionary<IColorFlagsState, string> ForeGroundColors = new Dictionary<IColorFlagsState, string>
        {
            { IColorFlagsState.NoState, "#FF000000" },
            { IColorFlagsState.NormalState, "#FF000000" },
            { IColorFlagsState.WarningState,"#FF000000" },
            { IColorFlagsState.ErrorState, "#FFFFFFFF" },
        };
    }
}
