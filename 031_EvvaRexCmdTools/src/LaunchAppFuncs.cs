using System.Diagnostics;
using System.IO;
using EvvaRex.Common.Proccess;

namespace EvvaRex.Launcher
{
    /// <summary>
    /// Starts the installed desktop program (EvvaRex.exe) from the installation directory that the registry holds.
    /// </summary>
    public static class LaunchAppFuncs
    {
        /// <summary>
        /// Starts the desktop program; with esperar the caller waits until it is closed.
        /// </summary>
        public static void LaunchMerlin(bool esperar)
        {
            var directorio = RegistryHelper.GetRegistry(RegistryPath.Evvarex, "Directory", null);
            var proceso = Process.Start(new ProcessStartInfo(Path.Combine(directorio, "EvvaRex.exe")) { WorkingDirectory = directorio });
            if (esperar)
                proceso?.WaitForExit();
        }
    }
}
