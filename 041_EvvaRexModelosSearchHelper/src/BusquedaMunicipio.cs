/*
 * Searches Merlin_Geo_Ubicaciones by StrUbicacionGeografica and turns a picked item into its row
 * by the string key StrCodigoGeo. SelectItem runs the base selection, then reloads UM and copies
 * it into SelectedItem.
 */
using System.Linq;

using EvvaRex.Modelos.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaMunicipio : BusquedaBase
    {
        private Merlin_Geo_Ubicaciones _UM;


        public BusquedaMunicipio(EvvaRexEntities dbContext)
        {
            db = dbContext;
            ImageSource = Imagenes.IMG_SendMail;
            SearchField = "StrUbicacionGeografica";
            KeyField = "StrCodigoGeo";
            SearchClass = Credentials.Db.Merlin_Geo_Ubicaciones.FirstOrDefault();
            ReturnType = typeof(Merlin_Geo_Ubicaciones);
        }

        public override void SelectItem(object clave, string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            // The string cast accepts both null and a string key. A key of any other type throws
            // InvalidCastException, and a code with no match leaves UM null.
            UM = ((EvvaRexEntities)db).Merlin_Geo_Ubicaciones.Where(x => x.StrCodigoGeo == (string)clave).FirstOrDefault();
            SelectedItem = UM;
        }

        public Merlin_Geo_Ubicaciones UM
        {
            get { return _UM; }
            set { SetProperty(ref _UM, value); }
        }
    }
}
