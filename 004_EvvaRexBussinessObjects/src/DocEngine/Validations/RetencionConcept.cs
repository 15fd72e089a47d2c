/*
 * Recognises detail lines whose billing concept is flagged as a retention and lists the
 * validations the engine runs on them. The constructor stores the access order, sets the parent
 * concept type and builds a four-step validation list. Match decides whether a given detail line
 * belongs to this concept.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public class RetencionConcept : IEngineDetailConcept
    {
        /// <summary>
        /// accessOrder is stored exactly as given, and nothing here checks its range.
        /// </summary>
        public RetencionConcept(int accessOrder)
        {
            this.AccessOrder = accessOrder;
            this.ConceptType = IConceptTypes.Parent;

            // This instance only serves as the receiver for GetMemberNames, whose anonymous
            // projections name the movement fields handed to each validation.
            Merlin_Movimientos dummy = new Merlin_Movimientos();
            List<ValidateSetElementDet> childValidations = new List<ValidateSetElementDet>()
            {

                new ValidateSetElementDet (
                   1,
                   EngineFuncs.ValidarItem,
                   dummy.GetMemberNames (g=> new { NumIdConcepto = g.NumIdConcepto}) 
                ),

                new ValidateSetElementDet (
                   2,
                   EngineFuncs.ValidarNaturalezaDevolucionRetenciones,
                   dummy.GetMemberNames (g=> new { NumIdConcepto = g.NumIdConcepto }) 
                ),

                new ValidateSetElementDet (
                   3,
                   EngineFuncs.VerificarValorDevolucionRetencionNotaAsync,
                   dummy.GetMemberNames (g=> new { NumValorFacturacion = g.NumValorFacturacion, NumIdConcepto = g.NumIdConcepto, NumValor = g.NumValor, NumCantidad = g.NumCantidad, NumCantidadDigitada = g.NumCantidadDigitada}) 
                ),

                new ValidateSetElementDet (
                   4,
                   EngineFuncs.IdentificadorDelPrecio,
                   dummy.GetMemberNames (g=> new { NumIdConcepto = g.NumIdConcepto }) 
                ),
            };
            this.ValidationSet = childValidations;
        }

        public IConceptTypes ConceptType { get; set; }
        public int AccessOrder { get; set; }
        public List<ValidateSetElementDet> ValidationSet { get; set; }

        public bool Match(IDetalleMovimiento child)
        {
            // A null BitEsretencion counts as false, so a line matches only when its billing
            // concept is present and explicitly marked as a retention.
            return child.Merlin_ConceptosFacturacion != null && child.Merlin_ConceptosFacturacion.BitEsretencion.GetValueOrDefault();
        }
    }
}
