using System.Collections.Generic;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Tax and withholding concepts read as a group.
    /// </summary>
    public static class Merlin_ConceptosRetencion
    {
        /// <summary>
        /// Ids of the tax concepts that purchases work out as a reseller when the parameter
        /// CalculoImpoconsumoComprasComoComercializador is on: those of the liquor consumption tax
        /// type (TiposDeImpuestos.ImpoconsumoLicores), as the tax calculation picks them.
        /// </summary>
        public static async Task<List<decimal>> GetConceptosImpoconsumoComercializador(DapperContext context)
        {
            int tipo = (int)TiposDeImpuestos.ImpoconsumoLicores;
            using (var dpCx = Cx.Clone(context))
                return await dpCx.Select<Merlin_ConceptosFacturacion>(x => x.NumIdConcepto)
                    .Where(x => x.IntIdTipoImpuesto == tipo)
                    .ToListAsync<decimal>();
        }
    }
}
