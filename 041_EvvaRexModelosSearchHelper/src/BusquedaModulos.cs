/*
 * Searches Merlin_Modulos by StrDescripcion, with an empty extra filter and MinLengtToStart of 0,
 * and loads the chosen module by its int IntIdModulo key. SelectItem calls the base first, then
 * sets Modulo and copies it into SelectedItem. A null clave clears both.
 */
using System.Linq;
using System.Runtime.CompilerServices;

using EvvaRex.Modelos.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaModulos : BusquedaBase
    {
        private Merlin_Modulos _Modulo;


        public BusquedaModulos(EvvaRexEntities dbContext)
        {
            db = dbContext;
            ImageSource = Imagenes.IMG_Moneda;
            SearchField = "StrDescripcion";
            KeyField = "IntIdModulo";
            SearchClass = Credentials.Db.Merlin_Modulos.FirstOrDefault();
            ReturnType = typeof(Merlin_Modulos);
            WhereAdicional = "";
            MinLengtToStart = 0;
        }

        public override void SelectItem(object clave, [CallerMemberName] string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            // The unboxing cast requires clave to be a boxed int. A decimal or long key would
            // throw InvalidCastException.
            if (clave != null)
                Modulo = ((EvvaRexEntities)db).Merlin_Modulos.Where(x => x.IntIdModulo == (int)clave).FirstOrDefault();
            else
                Modulo = null;

            SelectedItem = Modulo;
        }
        // Campos que Genera la Busqueda
        public Merlin_Modulos Modulo
        {
            get { return _Modulo; }
            set { SetProperty(ref _Modulo, value); }
        }
    }
}
