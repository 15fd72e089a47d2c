/*
 * Lookup over diagnosis codes that uses the DbNoDetectChanges context for both the sample row and
 * the typed reload; SelectItem finds the Merlin_cie10 row by string IdDiagnostico and sets Cie10
 * and SelectedItem.
 */
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using EvvaRex.Modelos.Transaccional;
using System.Linq;
using System.Runtime.CompilerServices;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaCie10 : BusquedaBase
    {

        public BusquedaCie10()
        {
            db = Credentials.DbNoDetectChanges;
            ImageSource = Imagenes.IMG_HospitalEpsIps;
            SearchField = "DescripcionDiagnosticoFull";
            KeyField = "IdDiagnostico";
            SearchClass = Credentials.DbNoDetectChanges.Merlin_cie10.FirstOrDefault();
            ReturnType = typeof(Merlin_cie10);
        }

        private Merlin_cie10 _Cie10;

        public Merlin_cie10 Cie10 { get => _Cie10; set=>SetProperty(ref _Cie10, value); }

        public override void SelectItem(object clave, string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            // A null key clears SelectedItem first, then Cie10; a key that is not a string throws
            // at the cast.
            if (clave != null)
            {
                Cie10 = ((EvvaRexEntities)db).Merlin_cie10.Where(x => x.IdDiagnostico == (string)clave).FirstOrDefault();
                SelectedItem = Cie10;
            }
            else
            {
                SelectedItem = null;
                Cie10 = null;
            }
        }
    }
}
