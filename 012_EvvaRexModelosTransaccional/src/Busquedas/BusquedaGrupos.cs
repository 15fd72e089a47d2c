/*
 * Sets up a search over billing-concept groups that matches on description and is capped at ten
 * results, and resolves a selected key into the group entity.
 */
using System.Linq;

namespace EvvaRex.Modelos.Transaccional.Busquedas
{
    public class BusquedaGrupos : BusquedaBase
    {
        private Merlin_ConceptosFacturacion_Grupos _Grupo;

        public BusquedaGrupos(EvvaRexEntities dbContext)
        {
            db = dbContext;

            SearchClass = Credentials.Db.Merlin_ConceptosFacturacion_Grupos.FirstOrDefault();
            SearchField = "StrDescripcion";
            KeyField = "NumIdGrupoProducto";
            ReturnType = typeof(Merlin_ConceptosFacturacion_Grupos);
            ImageSource = EvvaRex.Recursos.Imagenes.Imagenes.IMG_GrupoItem;
            TopN = 10;
        }

        public override void SelectItem(object clave, string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            // A null key makes SelectedItem a new, empty group rather than null.
            if (clave == null)
                SelectedItem = new Merlin_ConceptosFacturacion_Grupos();
            else
            {
                // The key must be a boxed decimal for the unboxing cast; a key with no matching
                // row makes both Grupo and SelectedItem null.
                Grupo = ((EvvaRexEntities)db).Merlin_ConceptosFacturacion_Grupos.Where(x => x.NumIdGrupoProducto == (decimal)clave).FirstOrDefault();
                SelectedItem = Grupo;
            }
        }

        public Merlin_ConceptosFacturacion_Grupos Grupo
        {
            get => _Grupo;
            set => SetProperty(ref _Grupo, value);
        }
    }
}
