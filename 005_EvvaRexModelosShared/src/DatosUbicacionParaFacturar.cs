/*
 * Holds a location's billing settings as settable properties, with no logic and no change
 * notification.
 */
namespace EvvaRex.Modelos.Shared
{
    public class DatosUbicacionParaFacturar
    {
        public int IntIdMesa { get; set; }
        public bool BitFacturada { get; set; }
        public decimal NumIdTercero { get; set; }
        /// <summary>
        /// This is nullable, unlike NumIdTercero, so a location can hold no guest registration id.
        /// </summary>
        public decimal? IdRegistroHuesped { get; set; }
        public string StrTipoubicacion { get; set; }
        public bool RecaudoInmediato { get; set; }
        public bool PermiteRevisarMesaEnFacturacion { get; set; }
        public bool BitFacturable { get; set; }
        public int IntNumeroCopiasFactura { get; set; }
    }
}
