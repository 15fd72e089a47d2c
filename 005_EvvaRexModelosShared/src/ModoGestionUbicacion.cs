/*
 * Location handling mode; Normal is zero, so it is the default value.
 */
namespace EvvaRex.Modelos.Shared
{
    public enum ModoGestionUbicacion
    {

        Normal = 0,
        Traslado = 1
    }
}
