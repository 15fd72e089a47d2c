namespace EvvaRex.Modelos.Shared.AppServices
{
    /// <summary>
    /// Values follow declaration order, starting at zero with Image.
    /// </summary>
    public enum AssetType
    {
        Image, Video, Audio, Javascript, Stylesheet,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        Icon = 5,
    }

    /// <summary>
    /// Member names are used exactly as written; values follow declaration order.
    /// </summary>
    public enum AssetsEnum
    {
        abhicon512png, lanretixpng,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        Logo = 2,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        EvvaRex_Logo_JPEG = 3,
        SolnovikLoginLogo = 4,
    }

    public enum Options
    {
        None
    }
}
