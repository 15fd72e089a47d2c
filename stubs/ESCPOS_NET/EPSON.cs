// Stands in for ESCPOS_NET.Emitters.EPSON and its enums of the ESCPOS_NET package (not served): each
// method returns the Epson ESC/POS command bytes for one action; nothing is sent here.
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using System.Collections.Generic;
using System.Text;

namespace ESCPOS_NET.Emitters
{
    /// <summary>Character code table, valued as the n of ESC t n.</summary>
    public enum CodePage { WPC1252 = 16 }

    /// <summary>2D symbol model, valued as the n1 of GS ( k fn 65.</summary>
    public enum TwoDimensionCodeType { QRCODE_MODEL2 = 50 }

    /// <summary>Module size in dots, GS ( k fn 67.</summary>
    public enum Size2DCode { NORMAL = 3 }

    /// <summary>Error correction level, GS ( k fn 69 (48 = L, about 7%).</summary>
    public enum CorrectionLevel2DCode { PERCENT_7 = 48 }

    public class EPSON
    {
        private const byte ESC = 0x1B, GS = 0x1D, LF = 0x0A;

        static EPSON() => Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

        // Text is encoded in the table last selected with CodePage; a printer starts in PC437.
        private Encoding encoding = Encoding.GetEncoding(437);

        public byte[] CodePage(CodePage codePage)
        {
            encoding = Encoding.GetEncoding(codePage == Emitters.CodePage.WPC1252 ? 1252 : 437);
            return new byte[] { ESC, (byte)'t', (byte)codePage };
        }

        public byte[] PrintLine(string line)
        {
            var bytes = new List<byte>(encoding.GetBytes(line ?? string.Empty)) { LF };
            return bytes.ToArray();
        }

        public byte[] CenterAlign() => new byte[] { ESC, (byte)'a', 1 };

        /// <summary>GS V 66 n: feeds to the cutting position plus n motion units, then cuts partially.</summary>
        public byte[] PartialCutAfterFeed(int lineCount) => new byte[] { GS, (byte)'V', 66, (byte)lineCount };

        /// <summary>ESC p m t1 t2: pulse of 50 ms on, 500 ms off on connector pin 2 (m = 0) or pin 5 (m = 1).</summary>
        public byte[] CashDrawerOpenPin2() => new byte[] { ESC, (byte)'p', 0, 25, 250 };

        public byte[] CashDrawerOpenPin5() => new byte[] { ESC, (byte)'p', 1, 25, 250 };

        /// <summary>GS ( k: selects the model, module size and error level, stores the data and prints the symbol.</summary>
        public byte[] PrintQRCode(string data, TwoDimensionCodeType type, Size2DCode size, CorrectionLevel2DCode correction)
        {
            var text = Encoding.UTF8.GetBytes(data);
            var len = text.Length + 3;
            var bytes = new List<byte>
            {
                GS, (byte)'(', (byte)'k', 4, 0, 49, 65, (byte)type, 0,
                GS, (byte)'(', (byte)'k', 3, 0, 49, 67, (byte)size,
                GS, (byte)'(', (byte)'k', 3, 0, 49, 69, (byte)correction,
                GS, (byte)'(', (byte)'k', (byte)(len % 256), (byte)(len / 256), 49, 80, 48
            };
            bytes.AddRange(text);
            bytes.AddRange(new byte[] { GS, (byte)'(', (byte)'k', 3, 0, 49, 81, 48 });
            return bytes.ToArray();
        }

        /// <summary>
        /// Decodes the image, scales it down to maxWidth dots when wider, turns it into 1-bit rows (dark and
        /// opaque pixels print) and returns it as a GS v 0 raster (legacy) or as GS 8 L graphics stored and
        /// printed with GS ( L. An image that is not hi-DPI prints at double width and height.
        /// </summary>
        public byte[] PrintImage(byte[] image, bool isHiDPI, bool isLegacy = false, int maxWidth = -1)
        {
            using var img = Image.Load<Rgba32>(image);
            if (maxWidth > 0 && img.Width > maxWidth) img.Mutate(x => x.Resize(maxWidth, 0));
            int width = img.Width, height = img.Height, rowBytes = (width + 7) / 8;
            var data = new byte[rowBytes * height];
            for (var y = 0; y < height; y++)
                for (var x = 0; x < width; x++)
                {
                    var p = img[x, y];
                    if (p.A >= 128 && p.R * 299 + p.G * 587 + p.B * 114 < 128000)
                        data[y * rowBytes + x / 8] |= (byte)(0x80 >> (x % 8));
                }

            var bytes = new List<byte>();
            if (isLegacy)
                bytes.AddRange(new byte[] { GS, (byte)'v', (byte)'0', (byte)(isHiDPI ? 0 : 3),
                    (byte)(rowBytes % 256), (byte)(rowBytes / 256), (byte)(height % 256), (byte)(height / 256) });
            else
            {
                var scale = (byte)(isHiDPI ? 1 : 2);
                var p = data.Length + 10;
                bytes.AddRange(new byte[] { GS, (byte)'8', (byte)'L', (byte)p, (byte)(p >> 8), (byte)(p >> 16), (byte)(p >> 24),
                    48, 112, 48, scale, scale, 49, (byte)(width % 256), (byte)(width / 256), (byte)(height % 256), (byte)(height / 256) });
            }
            bytes.AddRange(data);
            if (!isLegacy) bytes.AddRange(new byte[] { GS, (byte)'(', (byte)'L', 2, 0, 48, 50 });
            return bytes.ToArray();
        }
    }
}
