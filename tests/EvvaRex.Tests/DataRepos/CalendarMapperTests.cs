/*
 * Covers three lookups. A pet is read by its appointment id, a table record is copied through the
 * mapper, and a table is resolved as a taggable entity. The database checks inspect the SQL and
 * parameters the recording connection logged; the copy check needs no database.
 */
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using Xunit;

namespace EvvaRex.Tests.DataRepos
{
    public class CalendarMapperTests
    {
        [Fact]
        public async Task A_pet_of_an_appointment_is_read_from_the_pets_view_by_its_id()
        {
            var db = new RecordingConnection().Answer("Name", "Toby");

            var pet = await MascotasRepository.GetAppointmentPetByIdAsync(9, db.Context);
            Assert.Equal("Toby", pet.Name);
            Assert.Contains("from Merlin_vw_vet_pacientes  where NumIdPacienteVeterinario = @NumIdPacienteVeterinario", db.Last.Sql);
            // The int id 9 arrives as the decimal 9m, so the repository sends the key as a
            // decimal.
            Assert.Equal(9m, db.Last.Parms["NumIdPacienteVeterinario"]);
        }

        [Fact]
        public void A_copied_table_keeps_its_data_but_not_the_viewer_state()
        {
            var mesa = new Merlin_BR_Mesas { IntIdMesa = 3, StrNombreMesa = "Terraza", EsSeleccionable = true, Merlin_BR_Ubicaciones = new Merlin_BR_Ubicaciones() };

            var copia = TransMapper.Mapper.Map<Merlin_BR_Mesas>(mesa);
            Assert.Equal((3, "Terraza"), (copia.IntIdMesa, copia.StrNombreMesa));
            // The copy drops the selectable flag and the related location even though the source
            // set both.
            Assert.False(copia.EsSeleccionable);
            Assert.Null(copia.Merlin_BR_Ubicaciones);
        }

        [Fact]
        public async Task A_table_is_taggable_by_its_id()
        {
            var db = new RecordingConnection().Answer("IntIdMesa", 3);

            var mesa = await EtiquetablesInfo.GetIEtiquetableEntity((int)Etiquetables.Merlin_BR_Mesas, 3, db.Context);
            Assert.Equal("select IntIdMesa, StrNombreMesa from Merlin_BR_Mesas where IntIdMesa= @IdEntidad ", db.Last.Sql);
            // The returned entity reports id 3, its taggable type and the key column name.
            Assert.Equal((3, (int)TipoEntidadEtiquetable.Merlin_BR_Mesas, "IntIdMesa"), (mesa.TagIdEntidad, mesa.TagTipoEntidad, mesa.KeyName));
        }
    }
}
