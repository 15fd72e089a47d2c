/*
 * Order states 0 to 6; an unset field reads as Pending.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum OrderStatus
    {
        Pending, // 0
        OnHold, // 1
        Failed, //2
        Processing, // 3
        Cancelled, // 4
        Completed, // 5
        Refunded // 6
    }
}
