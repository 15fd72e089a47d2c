/*
 * Five kinds numbered 0 to 4, with ActionRequired as the default zero.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum NCType
    {
        ActionRequired, ProccessMonitor, Info, General, PriceUpdating
    }
}
