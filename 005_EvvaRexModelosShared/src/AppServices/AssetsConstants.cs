/*
 * Static table mapping each AssetsEnum key to its image file name; LoadAssets fills it and
 * AssetsExtensions reads it.
 */
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.AppServices
{
    public static class AssetsConstants
    {
        public class AssetInfo
        {
            public AssetsEnum Key { get; set; }
            public string Value { get; set; }
        }

        public static List<AssetInfo> Assets = new List<AssetInfo>();

        /// <summary>
        /// Appends without clearing, so a second call duplicates every entry, although lookups that
        /// take the first match still return the same values.
        /// </summary>
        public static void LoadAssets()
        {
            Assets.Add(new AssetInfo() { Key = AssetsEnum.abhicon512png, Value = "abh-icon-512.png" });
            Assets.Add(new AssetInfo() { Key = AssetsEnum.lanretixpng, Value = "lanretix.png" });
            Assets.Add(new AssetInfo() { Key = AssetsEnum.Logo, Value = "logo.png" });
            Assets.Add(new AssetInfo() { Key = AssetsEnum.EvvaRex_Logo_JPEG, Value = "EvvaRex_Logo.jpeg" });
            Assets.Add(new AssetInfo() { Key = AssetsEnum.SolnovikLoginLogo, Value = "SolnovikLoginLogo.png" });
        }
    }
}
