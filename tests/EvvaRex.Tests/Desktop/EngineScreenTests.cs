/*
 * Checks that choosing another treasury mode on the screen helper changes the selected mode.
 * Looking up the definition for that mode must then give the other-expenses module and set the
 * transaction's mode.
 */
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Tesoreria;
using Xunit;

namespace EvvaRex.Tests.Desktop
{
    public class EngineScreenTests
    {
        [Fact]
        public void The_treasury_mode_chosen_on_the_screen_picks_that_modes_document_definition()
        {
            var transaccion = new TesoreriaObject();
            var helper = new EngineGuiHelper(EngineFuncs.GetDocDefinitionByModo(transaccion, ModosTesoreriaEnum.OtrosIngresos).Config, true);

            helper.SeleccionarModoTesoreria(ModosTesoreriaEnum.OtrosEgresos);
            // The selected mode's Key casts back to the enum value that picks the definition.
            var def = EngineFuncs.GetDocDefinitionByModo(transaccion, (ModosTesoreriaEnum)helper.ModoTesoreriaSeleccionado.Key);

            Assert.Equal(Modules.MODULO_OTROS_EGRESOS, def.Config.Module);
            Assert.Equal(ModosTesoreriaEnum.OtrosEgresos, transaccion.ModoTransaccion);
        }
    }
}
