using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.BussinessObjects
{
    public class BaseReteIvaRegimenSimplificado
    {
        /// <summary>
        /// impuestos q dependen de iva. 
        /// se pasa cada impuesto ya q la limitacion es por cada impuesto no por el total
        /// </summary>
        public Merlin_ConceptosFacturacion Impuesto { get; set; }
        /// <summary>
        /// Taxable base for this one tax alone, not the invoice total, since the simplified regime
        /// limit is checked per tax.
        /// </summary>
        public decimal BaseImpuesto { get; set; }
    }

    public class ResultadoRetencionManual
    {
        public decimal Base { get; set; }
        /// <summary>
        /// Holds either a percentage or a fixed value.
        /// </summary>
        public decimal PorcentajeOValorFijo { get; set; }
        public decimal Resultado { get; set; }
        public EvvaRex.Modelos.Shared.Base.EstadoProceso EstadoValidar { get; set; }
    }
}
