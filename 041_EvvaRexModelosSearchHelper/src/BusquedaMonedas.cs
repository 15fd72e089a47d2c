/*
 * Searches Merlin_Monedas by StrNombreMoneda, with an empty extra filter and MinLengtToStart of 0,
 * and turns a picked key into the full currency row. SelectItem runs the base selection, then
 * loads Moneda by its int IntIdMoneda and copies it into SelectedItem. A null clave clears both.
 */
using System.Linq;
using System.Runtime.CompilerServices;

using EvvaRex.Modelos.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaMonedas : BusquedaBase
    {
        private Merlin_Monedas _Moneda;


        public BusquedaMonedas(EvvaRexEntities dbContext)
        {
            db = dbContext;
            ImageSource = Imagenes.IMG_Moneda;
            SearchField = "StrNombreMoneda";
            KeyField = "IntIdMoneda";
            SearchClass = Credentials.Db.Merlin_Monedas.FirstOrDefault();
            ReturnType = typeof(Merlin_Monedas);
            WhereAdicional = "";
            MinLengtToStart = 0;
        }

        public override void SelectItem(object clave, [CallerMemberName] string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            // clave must be a boxed int. Moneda stays null when no row has that id.
            if (clave != null)
                Moneda = ((EvvaRexEntities)db).Merlin_Monedas.Where(x => x.IntIdMoneda == (int)clave).FirstOrDefault();
            else
                Moneda = null;

            SelectedItem = Moneda;
        }
        // Campos que Genera la Busqueda
        public Merlin_Monedas Moneda
        {
            get { return _Moneda; }
            set { SetProperty(ref _Moneda, value); }
        }
    }
}
