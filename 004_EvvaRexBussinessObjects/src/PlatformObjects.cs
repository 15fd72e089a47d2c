/*
 * Holds platform-specific services and a directory path in static, settable properties, so any
 * code can read them once they are assigned. Each one is null until set.
 */
using EvvaRex.Modelos.Shared.CrossPlatform;

namespace EvvaRex.BussinessObjects
{
    public static class PlatformObjects
    {
        public static IFileHelper FileHelper { get; set; }
        public static IFileVersionProvider FileVersionProvider { get; set; }
        public static string LanretixDir { get; set; }
        public static ISoundPlayer SoundPlayer { get; set; }
        public static IUIPlatform UIPlatform { get; set; }
        public static IPrinterHandler PrinterHandler { get; set; }
        public static IImageHandler ImageHandler { get; set; }
        public static IWebViewHandler WebViewHandler { get; set; }
        public static ISettings Settings { get; set; }
    }
}
