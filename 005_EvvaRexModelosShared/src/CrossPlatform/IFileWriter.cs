/*
 * Writes a whole byte array to the given path in one call.
 */
namespace EvvaRex.Modelos.Shared.CrossPlatform
{
    public interface IFileWriter
    {
        void WriteAllBytes(string path, byte[] data);
    }
}
