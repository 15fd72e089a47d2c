/*
 * Names the Com or Lan connection for an OPOS printer; Com is 0, the default value.
 */
namespace EvvaRex.Modelos.Shared.Printing
{
    public enum OposPrinterConnetionMode
    {
        Com,
        Lan
    }
}
