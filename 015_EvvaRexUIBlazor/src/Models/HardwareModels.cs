/*
 * Holds the results that JavaScript interop calls return as JSON, one class for printing and one
 * for terminal configuration; JsonPropertyName maps the camelCase keys onto these properties, and
 * a missing key leaves its property at the default, null for the nullable ones.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace EvvaRex.UI.Blazor.Models
{
    /// <summary>
    /// Respuesta JSON de impresión interop (<c>window.evvarexH10Printing</c>).
    /// </summary>
    public sealed class H10PrintInteropResult
    {
        [JsonPropertyName("ok")]
        public bool Ok { get; set; }

        [JsonPropertyName("detail")]
        public string? Detail { get; set; }
    }

    /// <summary>
    /// Respuesta JSON de <c>window.evvarexH10TerminalConfig</c>.
    /// </summary>
    public sealed class H10TerminalConfigInteropResult
    {
        [JsonPropertyName("ok")]
        public bool Ok { get; set; }

        [JsonPropertyName("deviceName")]
        public string? DeviceName { get; set; }

        [JsonPropertyName("agentVersion")]
        public string? AgentVersion { get; set; }

        [JsonPropertyName("versionCode")]
        public int? VersionCode { get; set; }
    }
}
