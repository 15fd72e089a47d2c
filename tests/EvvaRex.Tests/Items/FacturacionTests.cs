/*
 * Checks that FACE_PersonValidator.TipoIdentificacionEtiquetada requires identification type 13 to
 * carry exactly one DIAN tag. It uses a RecordingConnection that answers queued results in order
 * and records the last query's parameters.
 */
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Facturacion;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tests.DataRepos;
using Xunit;

namespace EvvaRex.Tests.Items
{
    public class FacturacionTests
    {
        [Fact]
        public async Task An_identification_type_needs_exactly_one_DIAN_tag_and_each_finding_points_at_the_tagging_task()
        {
            // The three checks read no tag, one tag and two tags for identification type 13.
            var db = new RecordingConnection().Answer("Codigo").Answer("Codigo", "13").Answer("Codigo", "13", "31");
            var validator = new FACE_PersonValidator(db.Context);

            // The three identical calls consume the queued answers in turn, so the call order
            // decides which result each gets.
            var sinEtiqueta = await validator.TipoIdentificacionEtiquetada((short)13);
            var unaEtiqueta = await validator.TipoIdentificacionEtiquetada((short)13);
            var dosEtiquetas = await validator.TipoIdentificacionEtiquetada((short)13);

            var falta = Assert.Single(sinEtiqueta.ListaInconsistencias);
            Assert.Equal(Errors.FACE_SinEtiquetar.ErrorCode, falta.ErrorCode);
            Assert.Equal("ADMINISTRATIVO_Etiquetar", Assert.Single(falta.Task).TaskId);
            Assert.Empty(unaEtiqueta.ListaInconsistencias);
            Assert.Equal(Errors.FACE_MultiplesEtiquetas.ErrorCode, Assert.Single(dosEtiquetas.ListaInconsistencias).ErrorCode);
            // The query is expected to filter by the type id passed as a string and by the
            // identification-types tag group.
            Assert.Equal("13", db.Last.Parms["IdEntidad"]);
            Assert.Equal((int)EvvaRexTagsGroups.EvvaRex_Terceros_Tipos_De_Identificacion, db.Last.Parms["IdGrupoTag"]);
        }
    }
}
