/*
 * Header-side counterpart of the detail behavior base: it holds the header GUI flags, an
 * IntIdEFacturapunto value and a list of header concepts, and answers lookups over that list, so
 * IConcepts must be set first.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Linq;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public class ValidateEncBehaviorBase : BaseModelPrimario, IValidateEncBehavior
    {
        private Merlin_Modulos_BehaviorsEncabezado _GuiFlags;

        public Merlin_Modulos_BehaviorsEncabezado GuiFlags
        {
            get => _GuiFlags;
            set => SetProperty(ref _GuiFlags, value);
        }

        public System.Collections.Generic.List<IEngineHeaderConcept> IConcepts { get; set; }
        public EFactDocumentPoint IntIdEFacturapunto { get; set; }

        public IEngineHeaderConcept Concept(IConceptTypes conceptType)
         => IConcepts.Where(x => x.ConceptType == conceptType)?.FirstOrDefault();
        /// <summary>
        /// Same scan as the detail version: the first concept whose ValidationSet has that
        /// MethodName returns true, and an empty list or no match returns false.
        /// </summary>
        public bool ContainsValidation(string methodName)
        {
            foreach (var c in IConcepts)
            {
                ValidateSetElementEnc conceptoBuscado = c.ValidationSet.Where(x => x.MethodName == methodName)?.FirstOrDefault();
                if (conceptoBuscado != null)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
