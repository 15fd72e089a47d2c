/*
 * Declares enums for asset kinds, named assets and options; each explicit value matches the
 * position it would take anyway.
 */
namespace EvvaRex.Modelos.Shared.AppServices
{
    public enum AssetType
    {
        Image, Video, Audio, Javascript, Stylesheet,
        Icon = 5,
    }

    public enum AssetsEnum
    {
        abhicon512png, lanretixpng,
        Logo = 2,
        EvvaRex_Logo_JPEG = 3,
        SolnovikLoginLogo = 4,
    }

    public enum Options
    {
        None
    }
}
