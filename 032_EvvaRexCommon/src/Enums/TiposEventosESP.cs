/*
 * Contract service events, install, suspend, retire and reconnect, numbered 0 to 3.
 */
namespace EvvaRex.Common.Enums
{
    public enum TiposEventosESP
    {
        Instalar=0,
        Suspender = 1,
        Retirar = 2,
        Reconectar = 3
    }
}
