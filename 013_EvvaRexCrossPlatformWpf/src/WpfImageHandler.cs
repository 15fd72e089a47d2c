/*
 * Forwards thumbnail creation unchanged to ImageHelper, passing the R, G and B arguments, which
 * default to 255 each.
 */
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.CrossPlatform;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace EvvaRex.CrossPlatform.Wpf
{
    public class WpfImageHandler : IImageHandler
    {
        public void GetThumbNail(string sourcePath, string targetPath, int width, int height, int R = 255, int G = 255, int B = 255)
        {
            ImageHelper.GetThumbNail(sourcePath, targetPath, width, height, R, G, B);
        }
    }
}
