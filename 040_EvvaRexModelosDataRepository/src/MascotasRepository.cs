/*
 * Reads veterinary patient data as AppointmentPet objects, either by querying a database view
 * through a Dapper connection built from an Entity Framework context or by copying fields from an
 * already loaded Merlin_vet_pacientes entity. Query failures are caught and recorded in the static
 * EstadoUltimaOperacion instead of being thrown, so callers must check that property to tell a
 * failure from an empty result.
 */
using Dapper;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Controles.Shared;

namespace EvvaRex.Modelos.DataRepository
{
    public static class MascotasRepository
    {
        #region Properties

        /// <summary>
        /// Shared by every caller in the process; it is replaced only when a query fails, and a
        /// successful call leaves the previous value in place.
        /// </summary>
        public static EstadoProceso EstadoUltimaOperacion { get; set; }

        #endregion
        #region Methods
        public async static Task<AppointmentPet> GetAppointmentPetByIdAsync(decimal petId, EvvaRexEntities context) {

            AppointmentPet ret = new AppointmentPet();

            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                try
                {
                   
                    // The column aliases make the view's column names match AppointmentPet
                    // property names, which is how Dapper fills the object.
                    var cmd = "select NumIdPacienteVeterinario as Id , Nombre as Name , NombreEspecie as Specie ," +
                        " NombreRaza as Breed , Color , NumIdTercero as OwnerId" +
                        " from Merlin_vw_vet_pacientes  where NumIdPacienteVeterinario = @NumIdPacienteVeterinario ";

                    // No matching row gives null here; an exception skips this assignment, so the
                    // empty instance created above is returned instead.
                    ret = (await dpCx.QueryAsync<AppointmentPet>(cmd
                       , new
                       {
                           NumIdPacienteVeterinario = petId
                       })).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    SetEstadoUltimaOperacion(ex);
                }
            }

            return ret;
        }

        private static void SetEstadoUltimaOperacion(Exception ex)
        {
            EstadoUltimaOperacion = new EstadoProceso();
            EstadoUltimaOperacion.AddInconsistencia("", "", ex, TipoInconsistencia.Parametrizable);
        }


        /// <summary>
        /// Returns null for null input; otherwise copies the id, name, color and owner id.
        /// </summary>
        public static AppointmentPet MapPet(Merlin_vet_pacientes mascota)
        {
            return mascota == null ? null : new AppointmentPet
            {
                Id = mascota.NumIdPacienteVeterinario,
                Name = mascota.Nombre,
                
                Color = mascota.Color,
                OwnerId = mascota.NumIdTercero
            };
        }

        #endregion

    }
}
