/*
 * Searches units of measure by description, optionally within one unit type, and loads a chosen
 * IntIdUM into UM and SelectedItem.
 */
using EvvaRex.Modelos.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using System.Linq;
using System.Runtime.CompilerServices;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaUnidadDemedida : BusquedaBase
    {
        #region Campos
        private Merlin_UnidadesDeMedida _UM;
        #endregion

        #region Constructores
        public BusquedaUnidadDemedida(EvvaRexEntities dbContext, int IdTipoUnidadDemedida)
        {
            db = dbContext;
            ImageSource = Imagenes.IMG_UnidadMedida;
            SearchField = "StrDescripcion";
            KeyField = "IntIdUM";
            // The sample row is read from the shared Credentials.Db context even though dbContext
            // is the one stored in db.
            SearchClass = Credentials.Db.Merlin_UnidadesDeMedida.FirstOrDefault();
            ReturnType = typeof(Merlin_UnidadesDeMedida);
            ProcesarGrupoUM(IdTipoUnidadDemedida);
        }
        #endregion

        #region Metodos Principales
        public void ProcesarGrupoUM(int IdTipoUnidadDemedida)
        {
            // 0 means every unit type, so no condition is set. Any other id, for example 2,
            // becomes "IntIdTipo = 2"; negative ids pass through unchanged.
            switch (IdTipoUnidadDemedida)
            {
                case 0:
                    WhereAdicional = "";
                    break;
                default:
                    WhereAdicional = string.Format("IntIdTipo = {0}", IdTipoUnidadDemedida);
                    break;
            }


        }
        #endregion

        #region ItemsMethods

        public override void SelectItem(object clave, string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            // clave is unboxed as int. A null or unmatched id leaves UM, and so SelectedItem,
            // null.
            if (clave != null)
                UM = ((EvvaRexEntities)db).Merlin_UnidadesDeMedida.Where(x => x.IntIdUM == (int)clave).FirstOrDefault();
            else
                UM = null;
            SelectedItem = UM;
        }
        #endregion

        #region Propiedades

        public Merlin_UnidadesDeMedida UM
        {
            get { return _UM; }
            set { SetProperty(ref _UM, value); }
        }

        #endregion

    }
}
