/*
 * Data holder for one tax applied to an item, with its rates, base type, fixed-value options and
 * row versions.
 */
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.BussinessObjects.ImpuestosBO
{
    public class ArgsImpuestosItem
    {
        public int IntIdTipoImpuesto { get; set; }
        public string StrDescripcionTipoImpuesto { get; set; }
        /// <summary>
        /// The data-annotations key is NumIdConcepto, not the tax type id, for any tool that reads
        /// this attribute.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        public decimal NumIdConcepto { get; set; }
        public decimal NumIdConcepto_Impuesto { get; set; }
        public decimal NumTasaImpuesto { get; set; }
        public decimal NumTasa2Impuesto { get; set; }
        public string StrTipoBase { get; set; }
        public bool BitTieneValorFijo { get; set; }
        public bool BitValorFijoParteDelPrecio { get; set; }
        public bool BitNoVerificarImpuestosTercero { get; set; }
        public bool BitNoVerificarImpuestosConceptoTrans { get; set; }
        public decimal NumValorImpuesto { get; set; }
        public long RowVer { get; set; }
        public long RowVerItem { get; set; }
    }
}
