/*
 * Defines a sold-item detail concept for rental settlement. It starts from the default detail
 * validation set and replaces ValidarCantidad with ValidarCantidadConAlquiler, which also takes
 * NumCantidadPeriodosAlquiler. Match accepts lines whose billing concept exists, is not a
 * retention and does not have IntTipoEspecialItem 3.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public class LiquidarAlquilerConcept : IEngineDetailConcept
    {
        public LiquidarAlquilerConcept(int accessOrder)
        {
            ConceptType = IConceptTypes.SelledItem;
            AccessOrder = accessOrder;

            var m = new Merlin_Movimientos();

            ValidationSet = EngineFuncs.GetDefaulDetailValidationSet();
            // The removal comes before the add; the replacement takes the next order after the
            // remaining defaults through GetId, not the slot of the removed entry.
            this.RemoveValidation(EngineFuncs.ValidarCantidad);

            this.AddValidation(EngineFuncs.ValidarCantidadConAlquiler,
                m.GetMemberNames<Merlin_Movimientos>(g => new { g.NumIdConcepto, g.NumCantidadDigitada, g.NumCantidad, g.NumCantidadRechazada, g.NumCantidadPeriodosAlquiler }));
        }

        public IConceptTypes ConceptType { get; set; }
        public int AccessOrder { get; set; }
        public List<ValidateSetElementDet> ValidationSet { get; set; }

        public bool Match(IDetalleMovimiento child)
        {
            // A null BitEsretencion counts as false, so such concepts can still match.
            return child.Merlin_ConceptosFacturacion != null && !child.Merlin_ConceptosFacturacion.BitEsretencion.GetValueOrDefault() && child.Merlin_ConceptosFacturacion.IntTipoEspecialItem != 3;
        }
    }

}
