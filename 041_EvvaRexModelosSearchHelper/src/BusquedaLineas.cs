/*
 * Configures a search over Merlin_ConceptosFacturacion_Lineas rows and turns a picked key into the
 * full row, read from the injected context. The constructor sets the base search settings once.
 * SelectItem runs the base selection, then loads Linea by its decimal NumIdLineaProducto key and
 * copies it into SelectedItem.
 */
using System.Linq;

using EvvaRex.Modelos.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaLineas : BusquedaBase
    {
        private Merlin_ConceptosFacturacion_Lineas _Linea;

        public BusquedaLineas(EvvaRexEntities dbContext)
        {
            db = dbContext;
            SearchClass = Credentials.Db.Merlin_ConceptosFacturacion_Lineas.FirstOrDefault();
            SearchField = "StrDescripcion";
            KeyField = "NumIdLineaProducto";

            ReturnType = typeof(Merlin_ConceptosFacturacion_Lineas);

            ImageSource = Imagenes.IMG_ItemLinea;
            TopN = 10;
        }

        public override void SelectItem(object clave, string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            // A null clave yields null without a query. Any other clave must be a boxed decimal,
            // because unboxing a boxed int or long to decimal throws InvalidCastException.
            Linea = clave == null ? null : ((EvvaRexEntities)db).Merlin_ConceptosFacturacion_Lineas.Where(x => x.NumIdLineaProducto == (decimal)clave).FirstOrDefault();
            SelectedItem = Linea;
        }

        public Merlin_ConceptosFacturacion_Lineas Linea
        {
            get { return _Linea; }
            set { SetProperty(ref _Linea, value); }
        }


    }
}
