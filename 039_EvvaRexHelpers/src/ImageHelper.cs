using NetVips;
using System;
using System.IO;

namespace EvvaRex.Helpers
{
    public static class ImageHelper
    {
        public static void GetThumbNail(string sourcePath, string targetPath, int width, int height, int R = 255, int G = 255, int B = 255)
        {
            // Default target places "_Thumb" before the extension, e.g. "a/logo.png" becomes
            // "a/logo_Thumb.png".
            if (targetPath is null) targetPath = Path.Combine(Path.GetDirectoryName(sourcePath), $"{Path.GetFileNameWithoutExtension(sourcePath)}_Thumb{Path.GetExtension(sourcePath)}");

            // Crea una imagen del tamaño deseado en blanco
            var salida = Image.Black(width, height, 3);

            // cambia el color
            salida = salida + new[] { R, G, B };

            // Obtiene el thumbnail de la imagen origen
            var thumbnail = Image.Thumbnail(sourcePath, width, height);


            // Calcula el lugar donde se va a insertar la imagen
            int midleCy = ((salida.Height - thumbnail.Height) / 2);
            // Integer division centres the thumbnail; with an odd margin the extra pixel goes
            // right or bottom, e.g. 200 minus 150 gives 25.
            int midleCx = ((salida.Width - thumbnail.Width) / 2);

            // Inserta la imagen
            var insert = salida.Crop(midleCx, midleCy, thumbnail.Width, thumbnail.Height);
            // Compositing onto the background crop lets transparent thumbnail pixels show the fill
            // colour, and Flatten then drops alpha so the band count matches the three-band canvas
            // for Insert.
            insert = insert.Composite(thumbnail, Enums.BlendMode.Over);
            insert = insert.Flatten();

            salida = salida.Insert(insert, midleCx, midleCy);
            salida.WriteToFile(targetPath);
        }

        /// <summary>
        /// Removes horizontalPercent and verticalPercent of each side in total, half from each
        /// edge. For example, a 1000 px width at 15% removes 150 split into 75 per side, giving
        /// 850. Percentages of 100 or more give zero or negative size and Crop fails.
        /// </summary>
        public static string CropSimetricPercent(string path, int horizontalPercent, int verticalPercent, string targetPath)
        {
            // Mide la imagen
            var image = Image.NewFromFile(path, false, Enums.Access.Sequential);

            // Calcula lo que se resta a cada lado en los ejes X y Y
            int laddoARestarEnX_A = CalcSizeIntPercent(image.Width, horizontalPercent) / 2;
            // Halving after rounding can lose a pixel: 1001 at 15% rounds to 150, giving 75 per
            // side.
            int laddoARestarEnY_A = CalcSizeIntPercent(image.Height, verticalPercent) / 2;

            // Establece el ancho y el alto de la imagen de salida
            int nWidth = (image.Width - (laddoARestarEnX_A * 2));
            int nHeight = (image.Height - (laddoARestarEnY_A * 2));

            // Corta la imagen, con las coordenadas en píxeles
            var cortada = image.Crop(laddoARestarEnX_A, laddoARestarEnY_A, nWidth, nHeight);

            // Guarda el resultado en la ruta recibida en targetPath
            cortada.WriteToFile(targetPath);

            // Retorna la ruta
            return targetPath;
        }

        /// <summary>
        /// Writes a 10x10 black three-band image; the file format follows the path extension.
        /// </summary>
        public static void CreateDummiImage(string path)
        {
            Image.Black(10, 10, 3).WriteToFile(path);
        }

        /// <summary>
        /// Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        private static int CalcSizeIntPercent(int meassure, int percent)
        {

            double mido = meassure * (percent / 100.0);
            return Convert.ToInt32(mido);
        }

        /// <summary>
        /// Removes each side's own percent of the width (left, right) or height (top, bottom):
        /// a 1000 px width with left 10% and right 5% keeps the 850 px from x 100.
        /// </summary>
        public static string CropAsimetricPercent(string path, int leftPercent, int rightPercent, int topPercent, int bottomPercent, string targetPath)
        {
            var image = Image.NewFromFile(path, false, Enums.Access.Sequential);

            int left = CalcSizeIntPercent(image.Width, leftPercent);
            int top = CalcSizeIntPercent(image.Height, topPercent);
            int nWidth = image.Width - left - CalcSizeIntPercent(image.Width, rightPercent);
            int nHeight = image.Height - top - CalcSizeIntPercent(image.Height, bottomPercent);

            image.Crop(left, top, nWidth, nHeight).WriteToFile(targetPath);
            return targetPath;
        }
    }
}
