/*
 * Finds login credentials for the connection marked as selected in a JSON settings file. The
 * single-path overload wraps its path in an array, and the array overload tries each non-blank
 * path in order. For each path, the private parser reads config.SelectedConnection and takes
 * Usuario and Password from the first connections entry whose Nombre matches. Any failure,
 * including a missing file or malformed JSON, becomes false rather than an exception.
 */
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace EvvaRex.Modelos.Shared.Tests
{
    /// <summary>
    /// Lee credenciales de <c>DebugModeConnections.json</c> (connection elegida con <c>config.SelectedConnection</c> o <c>config.Selected connection</c>).
    /// </summary>
    public static class DebugModeConnectionsReader
    {
        public const string DefaultJsonPath = @"D:\Proyectos\Proyectos.Net\EvvaRex!\EvvaRex\AAATestsFiles\DebugModeConnections.json";

        public static bool TryGetSelectedLogonCredentials(out string usuario, out string password, string jsonPath = null)
        {
            if (string.IsNullOrWhiteSpace(jsonPath))
                return TryGetSelectedLogonCredentials(out usuario, out password, new[] { DefaultJsonPath });

            return TryGetSelectedLogonCredentials(out usuario, out password, new[] { jsonPath });
        }

        /// <summary>
        /// Prueba cada archivo en orden; el primero que exista y contenga la conexión seleccionada gana.
        /// </summary>
        public static bool TryGetSelectedLogonCredentials(out string usuario, out string password, string[] jsonPaths)
        {
            usuario = null;
            password = null;
            // A null or empty array also falls back to DefaultJsonPath. Blank entries inside the
            // array are skipped, not replaced by the default.
            if (jsonPaths == null || jsonPaths.Length == 0)
                jsonPaths = new[] { DefaultJsonPath };

            foreach (var path in jsonPaths)
            {
                if (string.IsNullOrWhiteSpace(path))
                {
                    continue;
                }

                // Each attempt resets usuario and password first. A file that fails after a name
                // match can therefore leave that attempt's values in the outputs when the method
                // returns false.
                if (TryParseSelectedLogonCredentials(path, out usuario, out password))
                    return true;
            }

            return false;
        }

        private static bool TryParseSelectedLogonCredentials(string path, out string usuario, out string password)
        {
            usuario = null;
            password = null;
            try
            {
                var text = File.ReadAllText(path);
                if (string.IsNullOrWhiteSpace(text))
                    return false;

                // A top-level JSON array cannot hold config or connections, so it is rejected
                // before JObject.Parse.
                if (text.TrimStart().StartsWith("["))
                    return false;

                var root = JObject.Parse(text);
                var selected = root["config"]?["SelectedConnection"]?.ToString();
                // The spaced key is tried only when SelectedConnection is absent. A
                // SelectedConnection that is present but blank ends with false.
                if (selected == null)
                {
                    selected = root["config"]?["Selected connection"]?.ToString();
                }

                if (string.IsNullOrWhiteSpace(selected))
                    return false;

                if (!(root["connections"] is JArray conns))
                    return false;

                foreach (var c in conns)
                {
                    var name = c["Nombre"]?.ToString();
                    if (!string.Equals(name, selected, StringComparison.OrdinalIgnoreCase))
                        continue;

                    usuario = c["Usuario"]?.ToString();
                    password = c["Password"]?.ToString();
                    // Only the first name match decides. An entry with Nombre QA, Usuario u and an
                    // empty Password, selected as qa, returns true with an empty password. A
                    // missing Usuario returns false without trying later entries.
                    return !string.IsNullOrEmpty(usuario) && password != null;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
