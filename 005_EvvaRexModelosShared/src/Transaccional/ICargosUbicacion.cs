/*
 * Carries what charging an item needs: concept, quantity and gift quantity, an optional discount
 * percent, a reference document and transaction, an optional typed billing value, and a diner id.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public interface ICargosUbicacion
    {
        decimal NumIdConcepto { get; set; }
        decimal NumCantidad { get; set; }
        decimal NumCantidadObsequio { get; set; }
        decimal? NumPorcentajeDescuento { get; set; }
        string StrIdDocumentoReferencia { get; set; }
        decimal NumIdTransaccionReferencia { get; set; }
        decimal? NumValorFacturacionDigitado { get; set; }
        int IntIdComensal { get; set; }
    }
}
