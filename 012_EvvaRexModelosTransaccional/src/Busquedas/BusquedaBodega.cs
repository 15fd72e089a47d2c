/*
 * Configures a search over warehouses: the constructor fills the base search settings and adds a
 * filter by warehouse type, and SelectItem turns a chosen key into the loaded warehouse exposed
 * through Bodega and SelectedItem.
 */
using System.Linq;

namespace EvvaRex.Modelos.Transaccional.Busquedas
{

    public class BusquedaBodega : BusquedaBase
    {
        private Merlin_INV_Bodegas _Bodega;

        public BusquedaBodega(EvvaRexEntities dbContext, TipoBodega tipo)
        {
            db = dbContext;

            ImageSource = Recursos.Imagenes.Imagenes.IMG_BodegaEdificioFabrica;

            SearchField = "StrNombreBodega";
            KeyField = "IntIdBodega";

            SearchClass = Credentials.Db.Merlin_INV_Bodegas.FirstOrDefault();
            ReturnType = typeof(Merlin_INV_Bodegas);

            ProcesarTipoBodega(tipo);
        }

        public void ProcesarTipoBodega(TipoBodega tipo) 
        {
            if (tipo == TipoBodega.TodosLosTipos)
                WhereAdicional = string.Empty;
            else
                WhereAdicional = string.Format("IntIdTipoBodega = {0} ", (int)tipo);
        }

        public override void SelectItem(object clave, string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            if (clave == null)
            {
                SelectedItem = null;
                Bodega = null;
            }
            else
            {
                // The key must be a boxed int for the unboxing cast to succeed; a key with no
                // matching row leaves Bodega null.
                Bodega = ((EvvaRexEntities)db).Merlin_INV_Bodegas.Where(x => x.IntIdBodega == (int)clave).FirstOrDefault(); ;
                SelectedItem = Bodega;
            }
        }

        public Merlin_INV_Bodegas Bodega { get => _Bodega; set => SetProperty(ref _Bodega, value); }
    }
}
