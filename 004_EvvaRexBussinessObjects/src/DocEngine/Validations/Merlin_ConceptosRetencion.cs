using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Lookups of the tax and withholding concepts (Merlin_ConceptosFacturacion rows that are taxes).
    /// </summary>
    public static class Merlin_ConceptosRetencion
    {
        /// <summary>
        /// The tax concepts that a reseller's purchases work out by the reseller rule: those of the
        /// liquor consumption tax type.
        /// </summary>
        public static async Task<List<decimal>> GetConceptosImpoconsumoComercializador(DapperContext context)
        {
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
                return (await dpCx.QueryAsync<decimal>(
                    "select NumIdConcepto from Merlin_ConceptosFacturacion with (nolock) where IntIdTipoImpuesto = @IntIdTipoImpuesto",
                    new { IntIdTipoImpuesto = (int)TiposDeImpuestos.ImpoconsumoLicores })).ToList();
        }
    }
}
