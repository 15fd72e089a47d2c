using System;
using System.IO;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// The bytes of an image held as an object: the bytes of a file, or a stream read to its end.
    /// </summary>
    public static class BitMapHelper
    {
        public static byte[] ObjectToByteArray(object imagen)
        {
            switch (imagen)
            {
                case null: return null;
                case byte[] bytes: return bytes;
                case Stream stream:
                    using (var copia = new MemoryStream())
                    {
                        stream.CopyTo(copia);
                        return copia.ToArray();
                    }
                default: throw new ArgumentException($"{imagen.GetType().Name} is no image data.", nameof(imagen));
            }
        }
    }
}
