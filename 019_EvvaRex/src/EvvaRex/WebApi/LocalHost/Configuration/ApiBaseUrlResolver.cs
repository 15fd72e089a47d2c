using Microsoft.Extensions.Configuration;

namespace EvvaRex.WebApi.LocalHost.Configuration;

/// <summary>
/// Resolves the GraphQL API base URL from configuration (per environment JSON).
/// See Solution Items/LOCALHOST_CONFIGURATION.md.
/// </summary>
internal static class ApiBaseUrlResolver
{
    public const string ConfigurationKey = "ApiBaseUrl";

    public static Uri GetBaseUri(IConfiguration configuration)
    {
        // Whitespace around the value is removed before the empty check, so a value of only spaces
        // counts as missing.
        var raw = configuration[ConfigurationKey]?.Trim();
        if (string.IsNullOrEmpty(raw))
        {
            throw new InvalidOperationException(
                $"Missing '{ConfigurationKey}'. See Solution Items/LOCALHOST_CONFIGURATION.md " +
                "(appsettings.Production.json, appsettings.Development.json, appsettings.Local.json, or environment variables).");
        }

        if (!raw.EndsWith('/'))
            raw += "/";

        return new Uri(raw, UriKind.Absolute);
    }

    /// <summary>
    /// Full HTTP endpoint: ApiBaseUrl followed by graphql.
    /// </summary>
    public static Uri GetGraphQlHttpUri(IConfiguration configuration)
        => new Uri(GetBaseUri(configuration), "graphql");

    /// <summary>
    /// WebSocket endpoint derived from ApiBaseUrl (wss when origin is https).
    /// </summary>
    public static Uri GetGraphQlWebSocketUri(IConfiguration configuration)
    {
        var baseUri = GetBaseUri(configuration);
        var scheme = baseUri.Scheme.Equals(Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase)
            ? "wss"
            : "ws";

        var builder = new UriBuilder(baseUri)
        {
            Scheme = scheme,
            Path = baseUri.AbsolutePath + "graphql"
        };

        return builder.Uri;
    }
}
