/*
 * Plays a sound given as a uri string.
 */
namespace EvvaRex.Modelos.Shared.CrossPlatform
{
    public interface ISoundPlayer
    {
        void PlaySound(string uri);
    }
}
