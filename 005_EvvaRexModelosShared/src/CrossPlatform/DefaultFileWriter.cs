/*
 * Implements IFileWriter by passing the path and bytes straight to File.WriteAllBytes.
 */
using System.IO;

namespace EvvaRex.Modelos.Shared.CrossPlatform
{
    public class DefaultFileWriter : IFileWriter
    {
        public void WriteAllBytes(string path, byte[] data)
        {
            File.WriteAllBytes(path, data);
        }
    }
}
