using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        /// <summary>
        /// Stores the detail of each stored price of the item for all modules (IntIdModulo 0): the
        /// value before taxes and the taxes, at the sum of the rates of the item's taxes. A price
        /// that includes taxes is split (119 at 19% gives 100 and 19); one that does not adds them
        /// (100 at 19% gives 100 and 19). The prices must be stored first, as their ids key the detail.
        /// </summary>
        public static async Task InsertPreciosDetalle(this Merlin_ConceptosFacturacion item, DapperContext context = null)
        {
            using (var dpCx = Cx.CloneOrDefault(context ?? item.Context as DapperContext))
            {
                decimal tasa = 0;
                foreach (var imp in item.Merlin_Impuestos_x_Concepto?.ToList() ?? new System.Collections.Generic.List<Merlin_Impuestos_x_Concepto>())
                    tasa += (await Cache.GetAsync<Merlin_ConceptosFacturacion>(imp.NumIdConcepto_Impuesto, dpCx))?.NumTasaImpuesto ?? 0;

                foreach (var precio in item.Merlin_ListaPreciosdetalle?.Where(p => p.NumIdPrecio != 0).ToList() ?? new System.Collections.Generic.List<Merlin_ListaPreciosdetalle>())
                {
                    var antesImpuestos = precio.BitImpuestosIncluidos ? precio.NumValorFacturacion / (1 + tasa / 100) : precio.NumValorFacturacion;
                    var impuestos = precio.BitImpuestosIncluidos ? precio.NumValorFacturacion - antesImpuestos : precio.NumValorFacturacion * tasa / 100;
                    await dpCx.InsertAsync(new Merlin_ListaPreciosdetalleModulo
                    {
                        NumIdprecio = precio.NumIdPrecio,
                        IntIdModulo = "0",
                        NumValorfacturacionAntesImpuestos = antesImpuestos,
                        NumValorImpuestos = impuestos
                    });
                }
            }
        }
    }
}
