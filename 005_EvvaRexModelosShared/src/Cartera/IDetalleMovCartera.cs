/*
 * Carries one movement line toward cartera: its document id and a cross-reference id, concept,
 * contract, value and tax, a StrIdCr_Db marker, flags for retention and item kinds, and an Orden
 * value. Several settings here also appear on IDocCarteraSettings and are declared separately on
 * each.
 */
namespace EvvaRex.Modelos.Shared.Cartera
{
    public interface IDetalleMovCartera
    {
        string StrIdDocumento { get; set; }
        string StrIdDocumentoCruce { get; set; }
        decimal NumIdConcepto { get; set; }
        decimal NumIdContrato { get; set; }
        decimal? NumIdTerceroVendedor { get; set; }
        bool BitEsretencion { get; set; }
        int IntTipoEspecialItem { get; set; }
        bool BitOtrosItms_Anticipos { get; set; }
        bool BitOtrosItms_DeIngreso { get; set; }
        int IntIdModulo { get; set; }
        decimal NumValor { get; set; }
        decimal NumValorImpuesto { get; set; }
        string StrIdCr_Db { get; set; }
        int ModoAplicarDocACartera { get; set; }
        int CompatibilidadCartera { get; set; }
        bool BitAfectaCuentasxCobrar { get; set; }
        bool BitLegalizarAnticipos { get; set; }
        int Orden { get; set; }
    }
}
