/*
 * DePagoCiclico (0) and DePagoUnico (1) have two aliases each, and All is 2.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum ItemsCBC_AplicablesAlContrato
    {
        DePagoCiclico,
        DePagoUnico,
        Ciclico = DePagoCiclico,
        _PagoUnico = DePagoUnico,
        All = 2,
        PagoMensual = DePagoCiclico,
        PagoUnico = DePagoUnico,
    }
}
