/*
 * Checks that the POS-to-receivables transfer definition, looked up again through GetDocDefinition
 * by its own MyGuid, comes back configured for the POS_TRASLADO_A_CXC module.
 */
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Shared.Enums;
using Xunit;

namespace EvvaRex.Tests.Engine.DocBO
{
    /// <summary>Document definitions as the menu and the view find them.</summary>
    public class DocDefinitionTests
    {
        [Fact]
        public void The_pos_to_receivables_transfer_is_found_by_its_own_guid()
        {
            var traslado = EngineFuncs.GetDocDefinitionTrasladoPosACxC();
            Assert.Equal(Modules.POS_TRASLADO_A_CXC, EngineFuncs.GetDocDefinition(traslado.MyGuid).Config.Module);
        }
    }
}
