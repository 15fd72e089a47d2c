namespace EvvaRex.Modelos.Shared.Api
{
    /// <summary>How a service client's callers exchange bodies: Compressed callers zip what they send and unzip what comes back.</summary>
    public enum ResponseStyle
    {
        Compressed = 0
    }
}
