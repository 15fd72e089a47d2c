/*
 * Searches document types by name, limited to one module, and maps a chosen IntIdDocumento back to
 * the entity in TipoDocumento and SelectedItem.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using System.Linq;
using System.Runtime.CompilerServices;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaTiposDocumentos : BusquedaBase
    {
        #region Campos
        private Merlin_TiposDocumentos _TipoDocumento;
        #endregion

        #region Constructores
        public BusquedaTiposDocumentos(EvvaRexEntities dbContext, EvvaRex.Modelos.Shared.Enums.Modules TipoDeDocumento)
        {
            db = dbContext;
            ImageSource = Imagenes.IMG_Documentos;
            SearchField = "StrNombreDocumento";
            KeyField = "IntIdDocumento";
            SearchClass = Credentials.Db.Merlin_TiposDocumentos.FirstOrDefault();
            ReturnType = typeof(Merlin_TiposDocumentos);
            ProcesarModulo(TipoDeDocumento);
        }
        #endregion

        #region Metodos Principales
        public void ProcesarModulo(EvvaRex.Modelos.Shared.Enums.Modules ModuloTipoDocumento)
        {
            if (ModuloTipoDocumento == Shared.Enums.Modules.Todos)
                WhereAdicional = "";
            else
                WhereAdicional = string.Format(" (IntIdmodulo = {0} or  IntIdmodulo is null) ", (int)ModuloTipoDocumento);
        }
        #endregion

        #region ItemsMethods

        public override void SelectItem(object clave, [CallerMemberName] string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);

            // clave is unboxed as int. When it is null or matches no row, TipoDocumento and
            // SelectedItem both end null.
            if (clave != null)
                TipoDocumento = ((EvvaRexEntities)db).Merlin_TiposDocumentos.Where(x => x.IntIdDocumento == (int)clave).FirstOrDefault();
            else
                TipoDocumento = null;

            SelectedItem = TipoDocumento;
        }
        #endregion

        #region Propiedades

        public Merlin_TiposDocumentos TipoDocumento
        {
            get { return _TipoDocumento; }
            set { SetProperty(ref _TipoDocumento, value); }
        }

        #endregion
    }
}
