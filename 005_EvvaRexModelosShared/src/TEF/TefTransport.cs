/*
 * Names the two transports a TEF link can use, serial over USB or TCP.
 */
namespace EvvaRex.Modelos.Shared.TEF
{
    public enum TefTransport
    {
        SerialOverUSB,
        Tcp
    } 
    
}
