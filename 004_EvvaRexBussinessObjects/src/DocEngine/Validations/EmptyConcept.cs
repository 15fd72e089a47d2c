/*
 * Defines the concept for movement lines with no concept chosen. Match is true when NumIdConcepto
 * is 0, and the validation set holds only ValidarItem at order 1, tied to NumIdConcepto.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public class EmptyConcept : IEngineDetailConcept
    {
        public EmptyConcept(int accessOrder)
        {
            ConceptType = IConceptTypes.InvalidConcept;
            AccessOrder = accessOrder;

            var m = new Merlin_Movimientos();
            var validations = new List<ValidateSetElementDet>();
            validations.Add(
                new ValidateSetElementDet(
                    1,
                    EngineFuncs.ValidarItem,
                    m.GetMemberNames<Merlin_Movimientos>(g => new { g.NumIdConcepto })
                    )
            );

            ValidationSet = validations;
        }

        public IConceptTypes ConceptType { get; set; }
        public int AccessOrder { get; set; }
        public List<ValidateSetElementDet> ValidationSet { get; set; }

        public bool Match(IDetalleMovimiento child)
        {
            // Only the id is checked, so a line with id 0 matches even when
            // Merlin_ConceptosFacturacion is set, and any other id, including a negative one, does
            // not.
            return child.NumIdConcepto == 0;
        }
    }

}
