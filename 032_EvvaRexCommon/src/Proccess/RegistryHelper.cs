using Microsoft.Win32;

namespace EvvaRex.Common.Proccess
{
    /// <summary>
    /// Settings of the program in the Windows registry, under Software\EvvaRex of the current user (HKCU, Connection,
    /// ReportDir) or of the machine (HKEY_LOCAL_MACHINE, Evvarex); a custom path is a key below that one. The settings
    /// of each user live under Users\&lt;user&gt;.
    /// </summary>
    public static class RegistryHelper
    {
        private const string Root = @"Software\EvvaRex";
        private const string UserSettingsName = "Settings";

        public static string GetRegistry(RegistryPath path, string name, string custPath = null)
        {
            using (RegistryKey key = Hive(path).OpenSubKey(KeyPath(path, custPath)))
                return key?.GetValue(name)?.ToString();
        }

        public static bool SetRegistry(RegistryPath path, string name, string value, string custPath = null)
        {
            using (RegistryKey key = Hive(path).CreateSubKey(KeyPath(path, custPath)))
                key.SetValue(name, value ?? string.Empty);
            return true;
        }

        public static string GetUserRegistry(string user, string name) => GetRegistry(RegistryPath.HKCU, name, UserPath(user));

        public static bool SetUserRegistry(string user, string name, string value) => SetRegistry(RegistryPath.HKCU, name, value, UserPath(user));

        public static string GetUserSettings(string user) => GetUserRegistry(user, UserSettingsName);

        public static bool SetUserSettings(string user, string value) => SetUserRegistry(user, UserSettingsName, value);

        private static RegistryKey Hive(RegistryPath path)
            => path == RegistryPath.HKEY_LOCAL_MACHINE || path == RegistryPath.Evvarex ? Registry.LocalMachine : Registry.CurrentUser;

        private static string KeyPath(RegistryPath path, string custPath)
        {
            string key = path == RegistryPath.Connection || path == RegistryPath.ReportDir ? Root + "\\" + path : Root;
            return string.IsNullOrEmpty(custPath) ? key : key + "\\" + custPath;
        }

        private static string UserPath(string user) => "Users\\" + user;
    }
}
