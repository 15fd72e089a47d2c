/*
 * Defines the detail concept for discount lines. Match selects movement lines whose billing
 * concept has IntTipoEspecialItem equal to 3. The constructor builds a fixed, ordered set of four
 * validations, and each one is paired with the Merlin_Movimientos member names it works on.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public class DescuentosConcept : IEngineDetailConcept
    {
        public DescuentosConcept(int accessOrder)
        {
            ConceptType = IConceptTypes.Descuentos;
            AccessOrder = accessOrder;

            // m serves only as the receiver of the GetMemberNames extension calls; each anonymous
            // selector lists the movement fields handed to its validation.
            var m = new Merlin_Movimientos();
            var validations = new List<ValidateSetElementDet>();
            // Orders 1 to 4 are given explicitly here, whereas the AddValidation extension derives
            // the next order from the entries already in the set.
            validations.Add(
                new ValidateSetElementDet(
                    1,
                    EngineFuncs.ValidarItem, 
                    m.GetMemberNames<Merlin_Movimientos>(g => new { g.NumIdConcepto })
                    )
            );
            validations.Add(
                new ValidateSetElementDet(
                    2,
                    EngineFuncs.ValidarNaturalezaDevolucionRetenciones, 
                    m.GetMemberNames<Merlin_Movimientos>(g => new { g.NumIdConcepto })
                    )
            );
            // This third check is the only one here that also depends on value and quantity
            // fields, besides the concept id.
            validations.Add(
                new ValidateSetElementDet(
                    3,
                    EngineFuncs.VerificarValorDevolucionRetencionNotaAsync,
                    m.GetMemberNames<Merlin_Movimientos>(g => new { g.NumValorFacturacion, g.NumIdConcepto, g.NumValor, g.NumCantidad, g.NumCantidadDigitada })
                    )
            );

            validations.Add(
                new ValidateSetElementDet(
                    4,
                    EngineFuncs.IdentificadorDelPrecio,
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
            // A missing billing concept yields false rather than throwing, so such lines never
            // count as discounts.
            return child.Merlin_ConceptosFacturacion != null && child.Merlin_ConceptosFacturacion.IntTipoEspecialItem == 3;
        }
    }

}
