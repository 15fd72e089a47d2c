/*
 * Implements ISettings for WPF by passing each call straight to RegistryHelper for per-user values
 * and to DebugModeConnections for the test value and debug connections, with no logic, caching or
 * validation of its own.
 */
using EvvaRex.Common.Proccess;
using EvvaRex.Modelos.Shared.CrossPlatform;
using EvvaRex.Modelos.Shared.Tests;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.CrossPlatform.Wpf
{
    public class WpfSettings : ISettings
    {
        public string GetUserRegistry(string user, string keyValue)
        {
            return RegistryHelper.GetUserRegistry(user, keyValue);
        }

        public string GetUserSettings(string user)
        {
            return RegistryHelper.GetUserSettings(user);
        }

        /// <summary>
        /// Passes on the helper's boolean result unchanged.
        /// </summary>
        public bool SetUserRegistry(string user, string key, string value)
        {
            return RegistryHelper.SetUserRegistry(user, key, value);
        }

        public bool SetUserSettings(string user, string value)
        {
            return RegistryHelper.SetUserSettings(user, value);
        }

        /// <summary>
        /// Reads and writes static state on DebugModeConnections, so every WpfSettings instance
        /// sees the same value.
        /// </summary>
        public string DummiTest
        {
            get
            {
                return DebugModeConnections.DummiTest;
            }
            set
            {
                DebugModeConnections.DummiTest = value;
            }
        }

        public DebugConnection GetConnection(string ConnectionName)
        {
            return DebugModeConnections.GetConnection(ConnectionName);
        }
    }
}
