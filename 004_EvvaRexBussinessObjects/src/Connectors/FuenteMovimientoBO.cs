using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.BussinessObjects.Connectors
{
    public delegate void IdDocumentoCruceChangedHandler(object sender, IdDocumentoCruceChangedEventArgs e);
    /// <summary>Event data of IdDocumentoCruceChangedHandler (the crossed document changed).</summary>
    public class IdDocumentoCruceChangedEventArgs : EventArgs { }
    /// <summary>
    /// Selects how withholdings and discounts are processed: purchase and sale documents, or
    /// payments and collections.
    /// </summary>
    public enum ModoProcesarRetencDesctos
    {
        ComprasVentas,
        PagosRecaudos,
        // the names the withholdings screen (003's RetencionesDeduccionesControlVM) uses: its Venta mode
        // works on the portfolio state and PagosRecaudos deductions, the other on purchase/sale documents
        Compra = ComprasVentas,
        Venta = PagosRecaudos,
    }
}
