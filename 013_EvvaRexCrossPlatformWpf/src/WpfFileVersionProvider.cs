/*
 * Reads a file's version resource through FileVersionInfo and returns its FileVersion string, null
 * when none is set.
 */
using EvvaRex.Modelos.Shared.CrossPlatform;
using System.Diagnostics;

namespace EvvaRex.CrossPlatform.Wpf
{
    public class WpfFileVersionProvider : IFileVersionProvider
    {
        public string GetVersion(string filePath)
        {
            FileVersionInfo fvinfo = FileVersionInfo.GetVersionInfo(filePath);
            var version = fvinfo.FileVersion;
            return version;
        }
    }
}
