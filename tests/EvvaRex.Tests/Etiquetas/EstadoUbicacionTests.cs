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

            var estado = await gestor.CambiarEstadoAsync(EvvaRexTags.PerfilCajero_91);

            Assert.Equal(Errores.ABH_NuevoEstadoNoEsUnEstadoValido, estado.ListaInconsistencias.Single().Descripcion);
            Assert.Null(gestor.Ubicacion);
        }
    }
}
