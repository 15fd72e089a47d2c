/*
 * Holds the detail-line behavior for a document module: the GUI flag record, the quantity and
 * item-type requirements, the detail type, and a list of detail concepts, each carrying a
 * validation set. Concept and ContainsValidation both query that concept list, so IConcepts must
 * be set before either is called.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Linq;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public class ValidateDetBehaviorBase : BaseModelPrimario, IValidateDetBehavior
    {
        private Merlin_Modulos_BehaviorsDetalle _GuiFlags;

        public Merlin_Modulos_BehaviorsDetalle GuiFlags
        {
            get => _GuiFlags;
            set => SetProperty(ref _GuiFlags, value);
        }

        public bool ExigirCantidad { get; set; }

        public bool ExigirCantidadUM2 { get; set; }
        /// <summary>
        /// Lista de tipos de ítems permitidos para los detalles del documento.
        /// Por ejemplo, para un detalle de factura se permiten productos y servicios, pero no intangibles ni inventario
        /// </summary>
        public System.Collections.Generic.List<TipoDeItem> TipoItemPermitidos { get; set; }
        public System.Collections.Generic.List<EvvaRexTags> EtiquetasPermitidasItem { get; set; }

        /// <summary>
        /// Defaults to Merlin_Movimientos when not assigned.
        /// </summary>
        public System.Type DetailAlias { get; set; } = typeof(Merlin_Movimientos);

        public System.Collections.Generic.List<IEngineDetailConcept> IConcepts { get; set; }

        /// <summary>
        /// Returns the first concept of that type, or null when none matches; a null IConcepts
        /// makes Where throw ArgumentNullException.
        /// </summary>
        public IEngineDetailConcept Concept(IConceptTypes conceptType)
          => IConcepts.Where(x => x.ConceptType == conceptType)?.FirstOrDefault();
        /// <summary>
        /// Matches MethodName exactly and case-sensitively across every concept's ValidationSet,
        /// stopping at the first hit; an empty list gives false.
        /// </summary>
        public bool ContainsValidation(string methodName)
        {
            foreach (var c in IConcepts)
            {
                ValidateSetElementDet conceptoBuscado = c.ValidationSet.Where(x => x.MethodName == methodName)?.FirstOrDefault();
                if (conceptoBuscado != null)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
