/*
 * Lookup over warehouses in the given context, optionally restricted to one warehouse type;
 * SelectItem loads the Merlin_INV_Bodegas row by integer key into Bodega and SelectedItem.
 */
using Dapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaBodega : BusquedaBase
    {
        public BusquedaBodega(EvvaRexEntities dbContext,Shared.Enums.TipoBodega tipo)
        {

            db = dbContext;
            ImageSource = Imagenes.IMG_BodegaEdificioFabrica;
            SearchField = "StrNombreBodega";
            KeyField = "IntIdBodega";
            // The sample row comes from Credentials.Db, not from dbContext; only its runtime type
            // is used, to pick the set.
            SearchClass = Credentials.Db.Merlin_INV_Bodegas.FirstOrDefault();
            ReturnType = typeof(Merlin_INV_Bodegas);
            ProcesarTipoBodega(tipo);
        }

        private Merlin_INV_Bodegas _Bodega;

        public void ProcesarTipoBodega(Shared.Enums.TipoBodega tipo)
        {
            if (tipo == Shared.Enums.TipoBodega.TodosLosTipos)
                WhereAdicional = string.Empty;
            else
                WhereAdicional = string.Format("IntIdTipoBodega = {0} ", (int)tipo);
        }

        public override void SelectItem(object clave, string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            // clave must be a boxed int. When found, SelectedItem is set after Bodega; on null,
            // SelectedItem is cleared before Bodega.
            if (clave != null)
            {
                Bodega = ((EvvaRexEntities)db).Merlin_INV_Bodegas.Where(x => x.IntIdBodega == (int)clave).FirstOrDefault();
                SelectedItem = Bodega;
            }
            else
            {
                SelectedItem = null;
                Bodega = null;
            }

            
            
        }

        public Merlin_INV_Bodegas Bodega { get => _Bodega; set=>SetProperty(ref _Bodega,value); }
    }
}
