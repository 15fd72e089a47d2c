/*
 * Subtotal kinds run from Cantidad (0) to Descuentos (6) in order, and Propina jumps to 12.
 */
namespace EvvaRex.Modelos.Shared.Printing
{
    public enum TipoSubtotal
    {
        Cantidad,
        SubtotalItems,
        Retenciones,
        Deducciones,
        Impuestos,
        TotalGeneral,
        Descuentos,
        Propina = 12
    }

}
