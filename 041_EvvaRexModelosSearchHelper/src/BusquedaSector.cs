/*
 * Searches Merlin_Sectores by StrNombreSector and turns a picked key into the sector row through
 * the injected context. SelectItem runs the base selection first, then sets Sector and copies it
 * into SelectedItem, so both hold the same instance.
 */
using System.Linq;

using EvvaRex.Modelos.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaSector : BusquedaBase
    {
        private Merlin_Sectores _Sector;


        public BusquedaSector(EvvaRexEntities dbContext)
        {
            db = dbContext;
            ImageSource = Imagenes.IMG_BuscarBusqueda;
            SearchField = "StrNombreSector";
            KeyField = "NumIdSector";
            SearchClass = Credentials.Db.Merlin_Sectores.FirstOrDefault();
            ReturnType = typeof(Merlin_Sectores);

        }

        public override void SelectItem(object clave, string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            // A null clave clears Sector without a query. Otherwise clave must be a boxed decimal
            // for the unboxing cast to succeed.
            if (clave != null)
            {
                Sector = ((EvvaRexEntities)db).Merlin_Sectores.Where(x => x.NumIdSector == (decimal)clave).FirstOrDefault();
            }
            else
                Sector = null;
            SelectedItem = Sector;
        }
        // Campos que Genera la Busqueda
        public Merlin_Sectores Sector
        {
            get { return _Sector; }
            set { SetProperty(ref _Sector, value); }
        }


    }

}
