/*
 * Returns a version string for the file at the given path.
 */
namespace EvvaRex.Modelos.Shared.CrossPlatform
{
    public interface IFileVersionProvider
    {
        string GetVersion(string filePath);
    }
}
