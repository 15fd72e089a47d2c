/*
 * Checks that GestionEstadoPedidos.ListaAdvertencias turns an order state's flags into
 * informational messages in EstadoValidar.
 */
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System.Linq;
using Xunit;

namespace EvvaRex.Tests.Helpers
{
    public class GestionEstadoPedidosTests
    {
        [Fact]
        public void ListaAdvertencias_TellsWhatTheStateAllows()
        {
            var gestor = new GestionEstadoPedidos();
            gestor.ListaAdvertencias(new Merlin_PedidosEstados { BitPermiteDespachos = true, BitPermiteEdicion = false, BitAplicaTransporte = true });

            var lista = gestor.EstadoValidar.ListaInconsistencias;
            // One message per flag, in the order dispatch, edit, transport. A false edit flag
            // yields the cannot-modify message rather than nothing.
            Assert.Equal(new[] { Labels.PEDIDOS_PuedesRealizarDespachos, Labels.PEDIDOS_NoPuedesModificarElPedido, Labels.PEDIDOS_PuedesTransportar },
                lista.Select(x => x.Descripcion));
            Assert.All(lista, x => Assert.Equal(TipoInconsistencia.Info, x.Tipo));
        }
    }
}
