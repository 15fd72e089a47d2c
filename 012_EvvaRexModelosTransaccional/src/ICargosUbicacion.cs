/*
 * Contract for a charge entry: concept, quantity and gift quantity, optional discount percentage
 * and entered billing value, reference document and transaction, and IntIdComensal.
 */
namespace EvvaRex.Modelos.Transaccional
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
