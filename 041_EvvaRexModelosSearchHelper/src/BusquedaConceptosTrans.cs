/*
 * Lookup over transactional concepts, limited to the transaction type of a module. Both
 * constructors end in Init, which sets the fields and calls ProcesarModulo; the enum constructor
 * first finds the Merlin_Modulos row whose IntIdModulo equals the enum value. SelectItem reloads
 * the concept by int key into Concepto and SelectedItem.
 */
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using EvvaRex.Modelos.Transaccional;
using System.Linq;
using System.Runtime.CompilerServices;
using EvvaRex.Modelos.Shared;
using System.Data.Entity;
using Enums = EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaConceptosTrans : BusquedaBase
    {
        public BusquedaConceptosTrans(EvvaRexEntities dbContext, Enums.Modules mod)
        {
            // If no module row matches, mod is null and Init leaves the search unfiltered.
            Merlin_Modulos merlin_Modulos = dbContext.Merlin_Modulos.Where(x => x.IntIdModulo == (int)mod).FirstOrDefault();
            Init(dbContext, merlin_Modulos);
        }

        public BusquedaConceptosTrans(EvvaRexEntities dbContext, Merlin_Modulos mod)
        {
            Init(dbContext, mod);
        }

        private void Init(EvvaRexEntities dbContext, Merlin_Modulos mod)
        {
            db = dbContext;
            ImageSource = Imagenes.IMG_ConceptoTransaccional;
            SearchField = "StrDescripcionConceptoTransaccional";
            KeyField = "IntIdConceptoTransaccional";
            SearchClass = Credentials.Db.Merlin_ConceptosTransaccionales.FirstOrDefault();
            ReturnType = typeof(Merlin_ConceptosTransaccionales);
            ProcesarModulo(mod);
        }

        /// <summary>
        /// Public, so it can be called again to switch modules. The module's
        /// DocMgr_TipoConceptoTransaccional is converted by EnumConverters and written as "
        /// IntIdTipoTransaccion = value"; a null module clears the filter.
        /// </summary>
        public void ProcesarModulo(Merlin_Modulos mod)
        {
            if (mod != null)
            {
                int cv = Enums.EnumConverters.ClasificacionTransaccional(mod.DocMgr_TipoConceptoTransaccional);
                WhereAdicional = string.Format(" IntIdTipoTransaccion = {0}", cv);
            }
            else
                WhereAdicional = "";
        }

        private Merlin_ConceptosTransaccionales _Concepto;

        public override void SelectItem(object clave, [CallerMemberName] string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            // clave must be a boxed int for the cast in the query.
            if(clave!=null)
                Concepto = ((EvvaRexEntities)db).Merlin_ConceptosTransaccionales.Where(x=>x.IntIdConceptoTransaccional==(int)clave).FirstOrDefault();
            else
                Concepto = null;
            SelectedItem = Concepto;
        }

        public Merlin_ConceptosTransaccionales Concepto { get => _Concepto; set=>SetProperty(ref _Concepto,value); }
    }
}
