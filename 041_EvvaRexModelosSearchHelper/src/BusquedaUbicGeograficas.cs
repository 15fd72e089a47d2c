/*
 * Searches Merlin_Geo_Ubicaciones by StrNombregeografico and turns a picked item into its row by
 * the string key StrCodigoGeo. SelectItem runs the base selection, then loads Ubicacion and copies
 * it into SelectedItem, so both hold the same instance.
 */
using System.Linq;

using EvvaRex.Modelos.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaUbicGeograficas : BusquedaBase
    {
        private Merlin_Geo_Ubicaciones _Ubicacion;


        public BusquedaUbicGeograficas(EvvaRexEntities dbContext)
        {
            db = dbContext;
            ImageSource = Imagenes.IMG_OkStamp;
            SearchField = "StrNombregeografico";
            KeyField = "StrCodigoGeo";
            SearchClass = Credentials.Db.Merlin_Geo_Ubicaciones.FirstOrDefault();
            ReturnType = typeof(Merlin_Geo_Ubicaciones);

        }

        public override void SelectItem(object clave, string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            // A null clave skips the query and clears Ubicacion. A non-null clave must be a
            // string, and a code with no match also leaves Ubicacion null.
            if (clave != null)
            {
                Ubicacion = ((EvvaRexEntities)db).Merlin_Geo_Ubicaciones.Where(x => x.StrCodigoGeo == (string)clave).FirstOrDefault();
            }
            else
                Ubicacion = null;
            SelectedItem = Ubicacion;
        }
        // Campos que Genera la Busqueda
        public Merlin_Geo_Ubicaciones Ubicacion
        {
            get { return _Ubicacion; }
            set { SetProperty(ref _Ubicacion, value); }
        }


    }

}
