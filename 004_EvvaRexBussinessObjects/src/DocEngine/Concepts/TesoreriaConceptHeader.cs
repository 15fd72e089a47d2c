/*
 * Defines a header concept of the transference-event type that claims every engine document and
 * uses a generic document concept's validations with two checks removed.
 */
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.DocEngine.Concepts
{
    public class TesoreriaConceptHeader : IEngineHeaderConcept
    {
        public TesoreriaConceptHeader()
        {
            Merlin_MovimientoDocumentosFacturacion_Enc enc = new Merlin_MovimientoDocumentosFacturacion_Enc();

            ConceptType = IConceptTypes.transferenceEvent;

            // Removes the EngineFuncs.PasarDocDeContadoACredito and
            // EngineFuncs.ValidarTerceroActivo checks from the generic set, and this concept then
            // adopts the remaining validations.
            GenericDocConcept genericDocConcept = new GenericDocConcept();
            genericDocConcept.RemoveValidation(EngineFuncs.PasarDocDeContadoACredito);
            genericDocConcept.RemoveValidation(EngineFuncs.ValidarTerceroActivo);
            ValidationSet = genericDocConcept.ValidationSet;

        }

        public List<ValidateSetElementEnc> ValidationSet { get; set; }
        public List<EvvaRex.Tools.Dapper.BasicValidationItem<EngineDocument>> PostSaveValidationSet { get; set; }
        public IConceptTypes ConceptType { get; private set; }

        /// <summary>
        /// Returns true for any document, so this concept accepts all of them.
        /// </summary>
        public bool Match(EngineDocument doc)
        {
            return true;
        }
    }
}
