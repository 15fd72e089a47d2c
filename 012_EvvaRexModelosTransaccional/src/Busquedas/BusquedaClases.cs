/*
 * Sets up a search over billing-concept classes that matches on description and is capped at ten
 * results, and maps a selected key back to the class entity held in Clase and SelectedItem.
 */
using System.Linq;

namespace EvvaRex.Modelos.Transaccional.Busquedas
{
    public class BusquedaClases : BusquedaBase
    {
        private Merlin_ConceptosFacturacion_Clases _Clase;

        public BusquedaClases(EvvaRexEntities dbContext)
        {
            db = dbContext;

            SearchClass = Credentials.Db.Merlin_ConceptosFacturacion_Clases.FirstOrDefault();
            SearchField = "StrDescripcion";
            KeyField = "NumIdClaseProducto";
            ReturnType = typeof(Merlin_ConceptosFacturacion_Clases);
            ImageSource = EvvaRex.Recursos.Imagenes.Imagenes.IMG_ClaseItem;
            TopN = 10;
        }

        public override void SelectItem(object clave, string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            // A null key clears Clase; otherwise the key must be a boxed decimal, because unboxing
            // to decimal fails for any other boxed type.
            Clase = clave == null ? null : ((EvvaRexEntities)db).Merlin_ConceptosFacturacion_Clases.Where(x => x.NumIdClaseProducto == (decimal)clave).FirstOrDefault();
            SelectedItem = Clase;
        }

        public Merlin_ConceptosFacturacion_Clases Clase
        {
            get => _Clase;
            set => SetProperty(ref _Clase, value);
        }
    }
}
