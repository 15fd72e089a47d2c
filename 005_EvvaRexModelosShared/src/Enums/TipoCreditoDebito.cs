/*
 * Credit or debit, Credito 0 and Debito 1. Each member carries a Description and a one-letter
 * code, C or D, in AmbientValue.
 */
using System.ComponentModel;

namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TipoCreditoDebito
    {
        [Description("Indicador del valor Credito")]
        [AmbientValue("C")]
        Credito,
        [Description("Indicador del valor Debito")]
        [AmbientValue("D")]
        Debito
    }
}
