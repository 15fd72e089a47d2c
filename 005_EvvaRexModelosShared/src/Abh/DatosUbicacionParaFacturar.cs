/*
 * A plain carrier, without change notification, of what invoicing needs about one location: id,
 * type code, invoiced and invoiceable flags, customer id, optional guest registration, collection
 * and review flags and copy count; InfoPrefactura holds one in InfoMesa.
 */
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared.Abh
{
    public class DatosUbicacionParaFacturar
    {
        public int IntIdMesa { get; set; }
        public bool BitFacturada { get; set; }
        public decimal NumIdTercero { get; set; }
        public decimal? IdRegistroHuesped { get; set; }
        public string StrTipoubicacion { get; set; }
        public bool RecaudoInmediato { get; set; }
        public bool PermiteRevisarMesaEnFacturacion { get; set; }
        public bool BitFacturable { get; set; }
        public int IntNumeroCopiasFactura { get; set; }
    }
}
