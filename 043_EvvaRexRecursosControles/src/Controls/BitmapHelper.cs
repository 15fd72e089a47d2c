/*
 * Converts GDI+ images and raw BGRA pixel buffers into frozen WPF BitmapSource objects.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace EvvaRex.Recursos.Controles.Controls
{
    class BitmapHelper
    {
        public static System.Windows.Media.Imaging.BitmapSource ToBitmapSource(System.Drawing.Image image)
        {
            // An Image that is not a Bitmap, such as a metafile, becomes null here, so the
            // overload below returns null.
            return ToBitmapSource(image as System.Drawing.Bitmap);
        }

        public static System.Windows.Media.Imaging.BitmapSource ToBitmapSource(System.Drawing.Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return null;
            }

            using (System.Drawing.Bitmap src = (System.Drawing.Bitmap)bitmap.Clone())
            {
                IntPtr ip = src.GetHbitmap();
                System.Windows.Media.Imaging.BitmapSource bs =
                    System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                        ip,
                        IntPtr.Zero,
                        System.Windows.Int32Rect.Empty,
                        System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

                // GetHbitmap creates a GDI handle that the caller must delete; it is released here
                // after the BitmapSource has been built from it.
                NativeMethods.DeleteObject(ip);
                // Freezing makes the result immutable and usable across threads.
                bs.Freeze();

                return bs;
            }
        }

        public static System.Windows.Media.Imaging.BitmapSource ToBitmapSource(byte[] bytes, int width, int height, int dpiX, int dpiY)
        {
            // Bgra32 uses four bytes per pixel, so the stride is width * 4; for width 10 and
            // height 5 that is 40 bytes per row, and bytes needs at least 200 entries.
            System.Windows.Media.Imaging.BitmapSource bs =
                System.Windows.Media.Imaging.BitmapSource.Create(
                    width,
                    height,
                    dpiX,
                    dpiY,
                    System.Windows.Media.PixelFormats.Bgra32,
                    null,
                    bytes,
                    width * 4);

            bs.Freeze();

            return bs;

        }
    }
}
