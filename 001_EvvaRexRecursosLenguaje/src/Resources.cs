using System.IO;

namespace EvvaRex.Recursos
{
    /// <summary>
    /// The images the business layer hands on as data (the user photo placeholder), as the bytes of
    /// the image file embedded in this assembly.
    /// </summary>
    public static class Resources
    {
        /// <summary>The photo of a user that has none.</summary>
        public static byte[] Per_sin_foto => Imagen("Per_sin_foto.png");

        static byte[] Imagen(string nombre)
        {
            using var recurso = typeof(Resources).Assembly.GetManifestResourceStream("EvvaRex.Recursos.Imagenes." + nombre);
            using var bytes = new MemoryStream();
            recurso.CopyTo(bytes);
            return bytes.ToArray();
        }
    }
}
