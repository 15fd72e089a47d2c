/*
 * Price of one concept in a price list, with amounts before and after taxes and a flag telling
 * whether taxes are included. It has no logic.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.ClasesAuxiliares
{
    public class PrecioItemClass
    {

        public decimal NumIdConcepto { get; set; }
        public int ListaPrecios { get; set; }
        public decimal NumValorfacturacionAntesImpuestos { get; set; }
        public decimal NumValorFacturacion { get; set; }
        public bool ImpuestosIncluidos { get; set; }
    }
}
