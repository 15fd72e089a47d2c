using EvvaRex.Common.Proccess;
using EvvaRex.Modelos.Shared.CrossPlatform;
using System.Diagnostics;
using System.IO;

namespace EvvaRex.CrossPlatform.Wpf
{
    public static class WpfFuncs
    {
        /// <summary>
        /// Replaces the launcher in the install directory with the copy from the Updates folder. It
        /// does nothing when the Updates copy is absent.
        /// </summary>
        public static void ActualizarLauncher()
        {
            string name = "EvvaRex.Launcher.exe";

            var direc = RegistryHelper.GetRegistry(RegistryPath.HKEY_LOCAL_MACHINE, "Directory");
            string source0 = Path.Combine(direc, name);
            string source = Path.Combine(direc, "Updates", name);

            bool fileExists0 = File.Exists(source0);
            bool fileExists = File.Exists(source);
            if (!fileExists) return;
            // If there is no installed launcher, the update copy is simply placed there.
            if (!fileExists0 && fileExists)
                File.Copy(source, source0);
            else
            {
                
                var info = FileVersionInfo.GetVersionInfo(source0);
                var ver1 = info.FileVersion;
                var info0 = FileVersionInfo.GetVersionInfo(source);
                var ver0 = info0.FileVersion;
                // Any version difference, not only a higher one, triggers the replacement. The old
                // file is deleted first because File.Copy here does not overwrite.
                if (ver1!=ver0)
                {
                    File.Delete(source0);
                    File.Copy(source, source0);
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

                // Cancelling returns null, not an empty string.
                return result == System.Windows.Forms.DialogResult.OK ? fbd.SelectedPath : null;
            }
        }
    }
}
