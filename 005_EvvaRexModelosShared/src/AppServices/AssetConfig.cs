namespace EvvaRex.Modelos.Shared.AppServices
{
    /// <summary>
    /// Values follow declaration order, starting at zero with Image.
    /// </summary>
    public enum AssetType
    {
        Image, Video, Audio, Javascript, Stylesheet
    }

    /// <summary>
    /// Member names are used exactly as written; values follow declaration order.
    /// </summary>
    public enum AssetsEnum
    {
        abhicon512png, lanretixpng
    }

    public enum Options
    {
        None
    }
}
