/*
 * Reads and writes per-user settings and key-based registry values, with setters returning a bool,
 * and looks up a DebugConnection by name.
 */
using EvvaRex.Modelos.Shared.Tests;

namespace EvvaRex.Modelos.Shared.CrossPlatform
{
    public interface ISettings
    {
        string DummiTest { get; set; }
        bool SetUserRegistry(string user, string key, string value);
        bool SetUserSettings(string user, string value);
        string GetUserSettings(string user);
        string GetUserRegistry(string user, string keyValue);
        DebugConnection GetConnection(string ConnectionName);
    }
}
