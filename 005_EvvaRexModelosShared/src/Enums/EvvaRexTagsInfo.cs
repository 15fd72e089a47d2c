/*
 * Exposes a static, settable TagInfo list and runs Load once, before the type is first used.
 */
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;

namespace EvvaRex.Modelos.Shared.Enums
{
    public partial class EvvaRexTagsInfo
    {
        public static List<TagInfo> Tags
        {
            get;
            set;
        }

        static EvvaRexTagsInfo()
        {
            // The static constructor runs this before the first access to Tags.
            Load();
        }
    }
}
