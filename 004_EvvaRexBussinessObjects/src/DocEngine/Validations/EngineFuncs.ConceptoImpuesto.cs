using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Tax concept that stands for a tax of a received electronic purchase invoice: a concept
        /// tagged with the TiposImpuesto tag whose code is the invoice's tax type and whose tax rate
        /// is the invoice's rate. Null when the tax type or no such concept is known.
        /// </summary>
        public static async Task<decimal?> ObtenerConceptoAsync(this InformeRecepcionFactECompraImpuestos impuesto, DapperContext context)
        {
            var tag = await TagExtensions.GetTagByCodeAsync(EvvaRexTagsGroups.TiposImpuesto, impuesto.TipoImpuesto ?? string.Empty, context);
            if (tag == null)
                return null;
            using (DapperContext dpCx = Cx.Clone(context))
            {
                const string cmd = "select top 1 c.NumIdConcepto " +
                                   "    from Merlin_ConceptosFacturacion c with (nolock) " +
                                   "    inner join EvvaRex_Tags_EntidadesEtiquetadas t with (nolock) " +
                                   "        on t.IdEntidad = c.NumIdConcepto and t.IdTipoEntidad = @IdTipoEntidad " +
                                   "    where t.IdTag = @IdTag and c.NumTasaImpuesto = @Tasa ";
                return (await dpCx.QueryAsync<decimal?>(cmd,
                    new { IdTipoEntidad = (int)TipoEntidadEtiquetable.Merlin_ConceptosFacturacion, IdTag = tag.IdTag, Tasa = impuesto.Tasa })).FirstOrDefault();
            }
        }
    }
}
