/*
 * Searches Merlin_vet_pacientes records by Nombre, can narrow them to one owner, and loads the
 * selected record by its decimal NumIdPacienteVeterinario key. It takes no context argument and
 * works on Credentials.DbNoDetectChanges instead. SelectItem later casts that context to
 * EvvaRexEntities.
 */
using System.Linq;
using System.Runtime.CompilerServices;

using EvvaRex.Modelos.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaMascota : BusquedaBase
    {
        private Merlin_vet_pacientes _MascotaSeleccionada;

        public BusquedaMascota()
        {
            db = Credentials.DbNoDetectChanges;
            SearchField = "Nombre";
            KeyField = "NumIdPacienteVeterinario";
            SearchClass = Credentials.Db.Merlin_vet_pacientes.FirstOrDefault();
            ReturnType = typeof(Merlin_vet_pacientes);
            ImageSource = Imagenes.IMG_Mascota;
        }

        public void Propietario(decimal idPropietario)
        {
            // Replaces any earlier filter with an owner match. For idPropietario 1234 the filter
            // becomes " NumIdTercero = 1234 ".
            WhereAdicional = string.Format(" NumIdTercero = {0} ", idPropietario);
        }

        public override void SelectItem(object clave, [CallerMemberName] string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            // clave must be a boxed decimal. A null clave clears the selection without running a
            // query.
            if (clave != null)
                _MascotaSeleccionada = ((EvvaRexEntities)db).Merlin_vet_pacientes.Where(x => x.NumIdPacienteVeterinario == (decimal)clave).FirstOrDefault();
            else
                _MascotaSeleccionada = null;


            SelectedItem = _MascotaSeleccionada;
        }


        /// <summary>
        /// SelectItem writes _MascotaSeleccionada directly rather than through this setter, so only
        /// outside assignments pass through SetProperty.
        /// </summary>
        public Merlin_vet_pacientes MascotaSeleccionada
        {
            get { return _MascotaSeleccionada; }
            set { SetProperty(ref _MascotaSeleccionada, value); }
        }
    }
}
