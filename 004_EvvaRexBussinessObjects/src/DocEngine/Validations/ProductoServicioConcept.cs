/*
 * Defines the sold-item detail concept for products and services. It uses the default detail
 * validation set plus two asynchronous checks on order addition lines. Match accepts lines whose
 * billing concept exists and is not a retention, not a tax and does not have IntTipoEspecialItem
 * 3.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public class ProductoServicioConcept : IEngineDetailConcept
    {
        public ProductoServicioConcept(int accessOrder)
        {
            AccessOrder = accessOrder;
            ConceptType = IConceptTypes.SelledItem;
            // ValidationSet has to be assigned before the AddValidation calls, which read it both
            // for the order and for the duplicate check.
            ValidationSet = EngineFuncs.GetDefaulDetailValidationSet();

            // Field names here come from MovimientoBase, whereas the other concepts take them from
            // Merlin_Movimientos.
            var m = new MovimientoBase();

            this.AddValidation(EngineFuncs.ValidarCantidadPadreConAdicionesPedidoAsync,
                m.GetMemberNames<MovimientoBase>(g => new { g.NumCantidadDigitada , g.NumCantidad}));

            this.AddValidation(EngineFuncs.ValidarLineaAdicionPedidoAsync,
                m.GetMemberNames<MovimientoBase>(g => new { g.NumIdtransaccionParent, g.NumIdConcepto, g.NumCantidadDigitada, g.NumCantidad}));
        }

        public IConceptTypes ConceptType { get; set; }
        public int AccessOrder { get; set; }
        public List<ValidateSetElementDet> ValidationSet { get; set; }

        public bool Match(IDetalleMovimiento child)
        {
            // Compared with LiquidarAlquilerConcept, this also excludes tax concepts, while both
            // report ConceptType SelledItem.
            return child.Merlin_ConceptosFacturacion != null 
                && !child.Merlin_ConceptosFacturacion.BitEsretencion.GetValueOrDefault() 
                && !child.Merlin_ConceptosFacturacion.BitEsImpuesto
                && child.Merlin_ConceptosFacturacion.IntTipoEspecialItem != 3;
        }
    }

}
