/*
 * Tests two location-group operations without a real database: a state change with a tag outside
 * the allowed group, and an order-condition lookup that finds nothing. The first test passes null
 * connections so it can only pass if the tag check runs before any load. The second counts the
 * commands sent through a recording connection.
 */
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.ABH;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Recursos.Lenguaje;
using Xunit;

namespace EvvaRex.Tests.Etiquetas
{
    public class EstadoUbicacionTests
    {
        [Fact]
        public async Task A_tag_outside_the_location_states_group_is_refused_before_the_location_is_read()
        {
            // no database: the group rule must refuse the tag before the location is loaded
            var gestor = new GestorUbicaciones(4, null, null);

            // PerfilCajero_91 belongs to a different tag group than the location states.
            var estado = await gestor.CambiarEstadoAsync(EvvaRexTags.PerfilCajero_91);

            // Exactly one inconsistency is reported, and its text is the resource message for an
            // invalid new state.
            Assert.Equal(Errores.ABH_NuevoEstadoNoEsUnEstadoValido, estado.ListaInconsistencias.Single().Descripcion);
            // Ubicacion staying null shows that the location was never loaded.
            Assert.Null(gestor.Ubicacion);
        }

        [Fact]
        public async Task An_order_condition_that_is_not_found_gives_a_result_without_condition()
        {
            // RecordingConnection logs every command sent through its Context instead of running
            // it.
            var db = new EvvaRex.Tests.DataRepos.RecordingConnection();
#pragma warning disable CS0618
            // The call is marked obsolete, so warning CS0618 is switched off around it. A delete
            // with id 0 and an empty value finds no condition.
            var result = await GrupoUbicacionFuncs.AdminCondicionesPedidoAsync("D-1", 1, 7, CrudOperation.Delete, 0, "", db.Context);
#pragma warning restore CS0618
            Assert.Null(result.Condicion);
            // Exactly one command is sent, and no further statement follows when nothing is found.
            Assert.Single(db.Log);
        }
    }
}
