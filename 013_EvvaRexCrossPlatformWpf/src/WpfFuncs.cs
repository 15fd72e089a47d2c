/*
 * Holds static WPF-side helpers: a launcher updater, a factory for the UI platform and a folder
 * picker. ActualizarLauncher reads the install directory from the registry and copies
 * "Updates\EvvaRex.Launcher.exe" over the installed launcher when that launcher is missing or
 * reports a different FileVersion. PickFolder also backs WpfFileHelper.PickFolderAsync.
 */
using EvvaRex.Common.Proccess;
using EvvaRex.Modelos.Shared.CrossPlatform;
using System.Diagnostics;
using System.IO;

namespace EvvaRex.CrossPlatform.Wpf
{
    public static class WpfFuncs
    {
        public static void ActualizarLauncher()
        {
            string name = "EvvaRex.Launcher.exe";

            var direc = RegistryHelper.GetRegistry(RegistryPath.HKEY_LOCAL_MACHINE, "Directory");
            string installed = Path.Combine(direc, name);
            string source = Path.Combine(direc, "Updates", name);

            bool installedExists = File.Exists(installed);
            bool fileExists = File.Exists(source);
            // Without an update file nothing changes.
            if (!fileExists) return;
            if (!installedExists && fileExists)
                File.Copy(source, installed);
            else
            {
                
                var installedInfo = FileVersionInfo.GetVersionInfo(installed);
                var installedVersion = installedInfo.FileVersion;
                var updateInfo = FileVersionInfo.GetVersionInfo(source);
                var updateVersion = updateInfo.FileVersion;
                // Any difference in the version strings replaces the launcher, whether the update
                // is newer or older.
                if (installedVersion!=updateVersion)
                {
                    // File.Copy without overwrite throws when the target exists, so the old copy
                    // is deleted first.
                    File.Delete(installed);
                    File.Copy(source, installed);
                }
            }
        }
        public static IUIPlatform CreateUIDispatcher()
        {
            return new WpfUIPlatform();
        }

        public static string PickFolder()
        {
            using (System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog())
            {
                System.Windows.Forms.DialogResult result = fbd.ShowDialog();

                // Any result other than OK, including Cancel, yields null; the using block
                // disposes the dialog.
                return result == System.Windows.Forms.DialogResult.OK ? fbd.SelectedPath : null;
            }
        }
    }
}
