/*
 * Converts between asset names, AssetsEnum keys and content paths under
 * _content/EvvaRex.UI.Blazor, and adds a version query to each path it builds. The static
 * constructor fills AssetsConstants before any lookup in this class runs.
 */
using System;
using System.Linq;

namespace EvvaRex.Modelos.Shared.AppServices
{
    public static class AssetsExtensions
    {
        private static string version = null;
        static AssetsExtensions()
        {
            AssetsConstants.LoadAssets();
            // The assembly version becomes the v query value; if the assembly has none, a new GUID
            // is generated once per process instead.
            version = typeof(AssetsExtensions).Assembly.GetName().Version?.ToString() ?? Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Matching ignores case on both sides and trims only the input; a null name throws.
        /// </summary>
        public static AssetsEnum GetAssetsEnum(this string assetName)
        {
            // Unknown names fall back to lanretixpng instead of failing.
            var res = AssetsConstants.Assets.Where(a => a.Value.ToLower() == assetName.ToLower().Trim())?.FirstOrDefault()?.Key
                ?? AssetsEnum.lanretixpng;

            return res;
        }

        public static string GetName(this AssetsEnum assetEnum)
        {
            // First throws if the key has no entry in the table.
            var res = AssetsConstants.Assets.Where(a => a.Key == assetEnum).First().Value;
            return res;
        }

        public static string GetPath(this AssetsEnum assetEnum)
        {
            var value = AssetsConstants.Assets.Where(a => a.Key == assetEnum).First().Value;
            // Logo gives "_content/EvvaRex.UI.Blazor/images/logo.png?v=" followed by the version.
            var res = $"_content/EvvaRex.UI.Blazor/images/{value}?v={version}";
            return res;
        }

        public static string GetPath(this AssetType assetEnum, string assetName)
        {
            string assetFolder = string.Empty;
            switch (assetEnum)
            {
                case AssetType.Image: assetFolder = "images"; break;
                case AssetType.Video: assetFolder = "videos"; break;
                case AssetType.Audio: assetFolder = "audio"; break;
                case AssetType.Javascript: assetFolder = "js"; break;
                case AssetType.Stylesheet: assetFolder = "css"; break;
                case AssetType.Icon: assetFolder = "icons"; break;
                // An asset type not listed here yields an empty string instead of a path.
                default: return string.Empty;
            }

            // assetName is inserted exactly as given, without escaping.
            var res = $"_content/EvvaRex.UI.Blazor/{assetFolder}/{assetName}?v={version}";
            return res;
        }
    }
}
