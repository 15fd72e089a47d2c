/*
 * Sets up a search over transactional concepts, optionally narrowed to one module's transaction
 * classification; both constructors funnel into Init, which fills the base search settings and
 * then applies the module filter, and SelectItem loads the concept for a chosen key into Concepto
 * and SelectedItem.
 */
using System.Linq;

namespace EvvaRex.Modelos.Transaccional.Busquedas
{
    public class BusquedaConceptosTrans : BusquedaBase
    {
        private Merlin_ConceptosTransaccionales _Concepto;

        public BusquedaConceptosTrans(EvvaRexEntities dbContext, Common.Enums.Modules mod)
        {
            // A module id with no matching row yields null, which ProcesarModulo turns into an
            // empty filter.
            var mod1 = dbContext.Merlin_Modulos.Where(x => x.IntIdModulo == (int)mod).FirstOrDefault();
            Init(dbContext, mod1);
        }
        public BusquedaConceptosTrans(EvvaRexEntities dbContext, Merlin_Modulos mod)
        {
            Init(dbContext, mod);
        }
        private void Init(EvvaRexEntities dbContext, Merlin_Modulos mod)
        {
            db = dbContext;

            ImageSource = Recursos.Imagenes.Imagenes.IMG_ConceptoTransaccional;

            SearchField = "StrDescripcionConceptoTransaccional";
            KeyField = "IntIdConceptoTransaccional";

            SearchClass = Credentials.Db.Merlin_ConceptosTransaccionales.FirstOrDefault();
            ReturnType = typeof(Merlin_ConceptosTransaccionales);

            ProcesarModulo(mod);
        }

        public void ProcesarModulo(Merlin_Modulos mod)
        {
            if (mod != null)
            {
                // The module's concept type is converted to an integer classification and written
                // into the filter, e.g. 5 becomes " IntIdTipoTransaccion = 5".
                int intTipo = Common.Enums.EnumConverters.ClasificacionTransaccional(mod.DocMgr_TipoConceptoTransaccional);
                WhereAdicional = string.Format(" IntIdTipoTransaccion = {0}", intTipo);
            }
            else
                WhereAdicional = "";
        }

        /// <summary>
        /// CallerMemberName fills MetodoLLama with the calling member's name when the caller leaves
        /// it out.
        /// </summary>
        public override void SelectItem(object clave, [System.Runtime.CompilerServices.CallerMemberName] string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            if (clave != null)
                Concepto = ((EvvaRexEntities)db).Merlin_ConceptosTransaccionales.Where(x => x.IntIdConceptoTransaccional == (int)clave).FirstOrDefault();
            else
                Concepto = null;
            SelectedItem = Concepto;
        }

        public Merlin_ConceptosTransaccionales Concepto { get => _Concepto; set => SetProperty(ref _Concepto, value); }
    }
}
