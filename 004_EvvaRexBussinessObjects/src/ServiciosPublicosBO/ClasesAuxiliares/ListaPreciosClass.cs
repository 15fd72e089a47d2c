/*
 * Price-list entry for a concept, with tax settings and three derived amounts stored as
 * independent properties. Nothing here computes one amount from another, so whoever fills it must
 * keep them consistent.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.ClasesAuxiliares
{
    public class ListaPreciosClass
    {
        public int IntIdLista { get; set; }
        public decimal NumIdPrecio { get; set; }
        public decimal NumIdConcepto { get; set; }
        public decimal NumIdConcepto_Impuesto { get; set; }
        public bool BitImpuestosIncluidos { get; set; }
        public bool BitProrrateable { get; set; }
        /// <summary>
        /// Declared as int, so only whole-number rates fit and a fractional rate cannot be stored
        /// here.
        /// </summary>
        public int NumTasaImpuesto { get; set; }
        public int IntIdModulo { get; set; }
        public decimal NumValorFacturacion { get; set; }

        public decimal NumValorFacturacionAntesImpuestos { get; set; }

        public decimal NumValorImpuestoCuandoIncluido { get; set; }

        public decimal NumValorImpuestoCuandoNoIncluido { get; set; }
    }
}
