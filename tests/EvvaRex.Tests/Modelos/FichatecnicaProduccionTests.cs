/*
 * Checks that the quantity chosen across a production sheet's variable-component options limits
 * further additions. It also checks that removing an option releases its quantity.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using Xunit;

namespace EvvaRex.Tests.Modelos
{
    public class FichatecnicaProduccionTests
    {
        [Fact]
        public void Removing_a_chosen_option_frees_room_for_more()
        {
            var ficha = new EvvaRex_vw_ABH_SOA_FichatecnicaProduccion { CantidadMaximaComponenteVariable = 3 };
            ficha.OpcionesComponenteVariable = new AsyncObservableCollection<Merlin_vw_BR_ConceptosFacturacion>();
            var opcion = new Merlin_vw_BR_ConceptosFacturacion { Merlin_Movimientos_Produccion_ComponentesVariables = new Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables() };
            ficha.OpcionesComponenteVariable.Add(opcion);
            // The quantity is set after the option is added, so the sheet must see changes to
            // options already in its collection. A quantity of 3 reaches the maximum of 3.
            opcion.Merlin_Movimientos_Produccion_ComponentesVariables.NumCantidad = 3;
            Assert.False(ficha.PuedeAdicionar);

            ficha.OpcionesComponenteVariable.Remove(opcion);

            // Removing the only option must bring the selected quantity back to zero.
            Assert.Equal(0m, ficha.CantidadSeleccionadaComponenteVariable);
            Assert.True(ficha.PuedeAdicionar);
        }
    }
}
