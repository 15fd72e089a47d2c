/*
 * Reads veterinary patient data through Dapper and shapes it into AppointmentPet objects.
 * GetAppointmentPetByIdAsync queries a view on a cloned connection and, on any exception, records
 * the failure in the static EstadoUltimaOperacion instead of throwing. MapPet converts an
 * already-loaded patient entity without touching the database.
 */
using Dapper;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Controles.Shared;
using System;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public static class MascotasRepository
    {

        /// <summary>
        /// Static, so it is shared by every caller and thread; it is replaced only when a query
        /// fails and is not cleared by a later successful call.
        /// </summary>
        public static EstadoProceso EstadoUltimaOperacion { get; set; }

        public static async Task<AppointmentPet> GetAppointmentPetByIdAsync(decimal petId, Tools.Dapper.DapperContext context)
        {
            // Returned as is, an empty object, only when the query throws; a query that finds no
            // row replaces it with null through FirstOrDefault.
            var ret = new AppointmentPet();
            using (var dpCx = Tools.Dapper.Cx.Clone(context))
            {
                try
                {
                    // The aliases rename view columns so Dapper can map them by name onto
                    // AppointmentPet properties.
                    string consultaPet = "select " +
                       "NumIdPacienteVeterinario as Id , " +
                       "Nombre as Name , " +
                       "NombreEspecie as Specie , " +
                       "NombreRaza as Breed , " +
                       "Color , " +
                       "NumIdTercero as OwnerId " +
                       "from Merlin_vw_vet_pacientes " +
                       " where NumIdPacienteVeterinario = @NumIdPacienteVeterinario ";

                    ret = (await dpCx.QueryAsync<AppointmentPet>(consultaPet, new { NumIdPacienteVeterinario = petId }))
                        .FirstOrDefault();
                }
                catch (Exception ex)
                {
                    // The exception is swallowed; the caller must check EstadoUltimaOperacion to
                    // tell a failure from a pet with blank fields.
                    SetEstadoUltimaOperacion(ex);
                }
            }

            return ret;

        }
        private static void SetEstadoUltimaOperacion(Exception ex)
        {
            EstadoUltimaOperacion = new EstadoProceso();
            EstadoUltimaOperacion.AddInconsistencia("", "", ex, TipoInconsistencia.Excepcion, GrupoInconsistencias.ErrorEnAccceso);
        }

        /// <summary>
        /// Returns null for a null entity; Specie and Breed are left at their defaults, since the
        /// entity's fields used here carry no species or breed names.
        /// </summary>
        public static AppointmentPet MapPet(Merlin_vet_pacientes mascota)
        {
            var petMapped = mascota == null ? null : new AppointmentPet()
            {
                Id = mascota.NumIdPacienteVeterinario,
                Name = mascota.Nombre,
                Color = mascota.Color,
                OwnerId = mascota.NumIdTercero
            };

            return petMapped;

        }
    }
}
