/*
 * Feeds ProcesarDianResponse a rejection that has no error messages. The call must return the
 * status code and record the code and description, joined as "99: Rechazado", as an inconsistency.
 */
using System.Threading.Tasks;
using EvvaRex.FacturaElectronica;
using EvvaRex.FacturaElectronica.DianFaceService;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using Xunit;

namespace EvvaRex.Tests.FacturaElectronica
{
    public class ProcesarDianResponseTests
    {
        [Fact]
        public async Task A_rejection_without_error_messages_is_recorded_and_returns_its_status_code()
        {
            var estado = new EstadoProceso();
            var response = new DianResponse { IsValid = false, StatusCode = "99", StatusDescription = "Rechazado" };

            var statusCode = await FaceFuncs.ProcesarDianResponse(new EvvaRex_FACE_SendQueue(), estado, null, new TimeCounter(), response, null);

            Assert.Equal("99", statusCode);
            Assert.Contains(estado.ListaInconsistencias, x => x.Descripcion == "99: Rechazado");
        }
    }
}
