/*
 * Contract item payment kind: cyclic (the default, 0) or single payment.
 */
namespace EvvaRex.Common.Enums
{
    public enum ItemsCBC_AplicablesAlContrato
    {
        DePagoCiclico       = 0,
        DePagoUnico         = 1
    }
}
