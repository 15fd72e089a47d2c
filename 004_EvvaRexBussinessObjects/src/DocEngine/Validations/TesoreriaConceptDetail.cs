/*
 * Classifies treasury detail lines and gives them the engine's default detail validation set
 * instead of a custom list.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public class TesoreriaConceptDetail : IEngineDetailConcept
    {
        public TesoreriaConceptDetail(int accessOrder)
        {
            this.AccessOrder = accessOrder;
            this.ConceptType = IConceptTypes.Tesoreria;
            this.ValidationSet = EngineFuncs.GetDefaulDetailValidationSet();
        }

        public IConceptTypes ConceptType { get; set; }
        public int AccessOrder { get; set; }
        public List<ValidateSetElementDet> ValidationSet { get; set; }

        public bool Match(IDetalleMovimiento child)
        {
            // A null retention flag counts as non-retention, so these matches never overlap with
            // RetencionConcept's; concepts whose IntTipoEspecialItem is 3 are excluded as well.
            return child.Merlin_ConceptosFacturacion != null && !child.Merlin_ConceptosFacturacion.BitEsretencion.GetValueOrDefault() && child.Merlin_ConceptosFacturacion.IntTipoEspecialItem != 3;
        }
    }
}
