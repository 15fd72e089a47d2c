/*
 * Configures a search over billing-concept groups that matches on description and keys on group
 * id, returning at most 10 results. SelectItem runs the base selection first, then sets Grupo and
 * SelectedItem to the same group.
 */
using System.Linq;
using System.Windows;

using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaGrupos : BusquedaBase
    {
        #region Constructor
        public BusquedaGrupos(EvvaRexEntities dbContext)
        {
            this.db = dbContext;
            // The search sample is the first group row read through Credentials.Db, not through
            // the passed context.
            base.SearchClass = Credentials.Db.Merlin_ConceptosFacturacion_Grupos.FirstOrDefault();
            base.SearchField = nameof(Grupo.StrDescripcion);
            base.KeyField = nameof(Grupo.NumIdGrupoProducto);
            base.ReturnType = typeof(Merlin_ConceptosFacturacion_Grupos);
            base.ImageSource = Imagenes.IMG_GrupoItem;
            TopN = 10;
        }

        #endregion

        #region Metodos

        public override void SelectItem(object clave, string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            if (clave == null)
            {
                // A null key yields a new, unsaved group instead of a database lookup.
                Grupo = new Merlin_ConceptosFacturacion_Grupos();
                SelectedItem = Grupo;
            }
            else
            {
                // The key must be a boxed decimal, or the cast throws; if no id matches, Grupo
                // becomes null.
                Grupo = ((EvvaRexEntities)db).Merlin_ConceptosFacturacion_Grupos.Where(x => x.NumIdGrupoProducto == (decimal)clave).FirstOrDefault();
                SelectedItem = Grupo;
            }
        }
        #endregion

        #region Propiedades
        private Merlin_ConceptosFacturacion_Grupos _Grupo;
        public Merlin_ConceptosFacturacion_Grupos Grupo
        {
            get { return _Grupo; }
            set { SetProperty(ref this._Grupo, value); }
        }
        #endregion
    }
}
