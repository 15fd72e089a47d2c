/*
 * Lookup over billing product classes that shows ten rows instead of the base fifteen; SelectItem
 * reloads the class by decimal key into Clase and then into SelectedItem.
 */
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using EvvaRex.Modelos.Transaccional;
using System.Linq;
using System.Runtime.CompilerServices;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaClases : BusquedaBase
    {
        public BusquedaClases(EvvaRexEntities dbContext)
        {
            db = dbContext;
            SearchClass = Credentials.Db.Merlin_ConceptosFacturacion_Clases.FirstOrDefault();
            SearchField = "StrDescripcion";
            KeyField = "NumIdClaseProducto";
            ReturnType = typeof(Merlin_ConceptosFacturacion_Clases);
            ImageSource = Imagenes.IMG_ClaseItem;
            TopN = 10;
        }

        private Merlin_ConceptosFacturacion_Clases _Clase;

        public override void SelectItem(object clave, string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            // NumIdClaseProducto is compared as decimal, so clave must be a boxed decimal; an int
            // key throws InvalidCastException when it is unboxed.
            if (clave != null)
                Clase = ((EvvaRexEntities)db).Merlin_ConceptosFacturacion_Clases.Where(x => x.NumIdClaseProducto == (decimal)clave).FirstOrDefault();
            else
                Clase = null;
            SelectedItem = Clase;
        }

        public Merlin_ConceptosFacturacion_Clases Clase { get => _Clase; set => SetProperty(ref _Clase, value); }
    }
}
