/*
 * Reads the tax settings that a tax calculation needs from SQL Server through Dapper: taxes linked
 * to a billing concept for a module, a third party's fiscal regime tags, a transactional concept's
 * no-tax flag, module and currency settings, and a price-list detail. Each method takes a
 * connection through Credentials.DapperCxFromEfFactory from the given EF context, runs one query,
 * maps the rows to an Args type and disposes the connection before returning. The methods share no
 * state at run time apart from the constant tag list used by the third-party query, so they can be
 * called in any order.
 */
using Dapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.ImpuestosBO
{
    public static class ArgsCache
    {
        
        private static List<ImpuestosCache> ImpuestosPorItemCache { get; set; } = new List<ImpuestosCache>();
        /// <summary>
        /// Comma-separated, unquoted list of responsibility tag ids, built once when the class
        /// loads and pasted straight into the IN clause of the third-party query, so it must stay
        /// numeric.
        /// </summary>
        private static string ResponsabilidadesImpuestos = ListHelper.NumberListToString(new List<int>
        {
            (int)Tags.FACETipoResponsabilidad.AgenteDeRetencionIva,
            (int)Tags.FACETipoResponsabilidad.Autorretenedor,
            (int)Tags.FACETipoResponsabilidad.GranContribuyente,
            (int)Tags.FACETipoResponsabilidad.NoResponsable,
            (int)Tags.FACETipoResponsabilidad.RegimenSimpleDeTributacion
        }, false, ",");

        /// <summary>
        /// Returns every tax attached to concept id that is enabled for module, joined with its
        /// rate and tax-type flags; an empty list when none match.
        /// </summary>
        public static async Task<List<ArgsImpuestosItem>> GetArgsImpuestosPorItem(decimal id, Modules module, EvvaRexEntities context)
        {
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                string cmd = @"SELECT ImpItm.NumIdConcepto, ImpItm.NumIdConcepto_Impuesto, Imp.NumTasaImpuesto, Imp.NumTasa2Impuesto, Timp.StrTipoBase, 
   Timp.BitTieneValorFijo, Timp.BitValorFijoParteDelPrecio, Timp.BitNoVerificarImpuestosTercero, ImpItm.NumValorImpuesto, 
   CAST(Imp.RowVer AS bigint) AS RowVer, Timp.BitNoVerificarImpuestosConceptoTrans, Timp.IntIdTipoImpuesto,    Timp.StrDescripcionTipoImpuesto, ImpMod.IntIdModulo FROM  Merlin_Impuestos_x_Concepto AS ImpItm WITH(nolock) INNER JOIN 
   Merlin_ConceptosFacturacion AS Imp WITH(nolock) ON ImpItm.NumIdConcepto_Impuesto = Imp.NumIdConcepto INNER JOIN 
   Merlin_ConceptosFacturacionTipoImpuesto AS Timp WITH(nolock) ON Imp.IntIdTipoImpuesto = Timp.IntIdTipoImpuesto INNER JOIN 
   Merlin_ConceptosFacturacion_ImpuestosXModulo AS ImpMod ON ImpItm.NumIdConcepto_Impuesto = ImpMod.NumIdConcepto 
WHERE(ImpItm.NumIdConcepto = @NumIdConcepto) AND(ImpMod.IntIdModulo = @IntIdModulo) ";
                // OrderByDescending on a bool puts rows with BitTieneValorFijo = true ahead of the
                // false ones, so fixed-value taxes come first in the list.
                var imps = (await dpCx.QueryAsync<ArgsImpuestosItem>(cmd, new { NumIdConcepto = id, IntIdModulo = (int)module })).OrderByDescending(o => o.BitTieneValorFijo).ToList();
                return imps;
            }
        }


        public static async Task<ArgsImpuestoTercero> GetArgsImpuestosTercero(decimal id, EvvaRexEntities context)
        {
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {

                // IdTipoEntidad = 2 limits the search to tags of one entity type, and only tags in
                // the responsibility list are returned.
                string cmd = $@"select *    from EvvaRex_Tags_EntidadesEtiquetadas with (nolock)    where IdTipoEntidad = 2        and IdEntidad = @IdTercero        and IdTag in ({ResponsabilidadesImpuestos}) ";

                // The third-party id is sent as text because the IdEntidad filter compares it as a
                // string.
                var etiquetasResp = (await dpCx.QueryAsync<EvvaRex_Tags_EntidadesEtiquetadas>(cmd, new { IdTercero = id.ToString("G0") })).ToList();
                ArgsImpuestoTercero ter = new ArgsImpuestoTercero()
                {
                    RegimenSimplificado = etiquetasResp.Where(x => x.IdTag == (int)Tags.FACERegimenFiscal.NoResponsableDeIva).Count()==1,
                    RegimenComun = etiquetasResp.Where(x => x.IdTag == (int)Tags.FACERegimenFiscal.ImpuestoSobreLasVentas_Iva).Count()==1
                };

                return ter;
            }
        }
        public static async Task<ArgsImpuestosConceptoTrans> GetArgsImpuestosConceptoTrans(decimal id, EvvaRexEntities context)
        {
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                // Only the BitNoCalcularimpuestos column is read for the transactional concept.
                string cmd = @"select BitNoCalcularimpuestos    from Merlin_ConceptosTransaccionales with(nolock)    where IntIdConceptoTransaccional = @IntIdConceptoTransaccional ";
                // FirstOrDefault returns null when the concept id has no row, so callers must
                // handle a missing result.
                var trans = (await dpCx.QueryAsync<ArgsImpuestosConceptoTrans>(cmd, new { IntIdConceptoTransaccional = id })).FirstOrDefault();
                return trans;
            }
        }
        public static async Task<ArgsImpuestoEmpresaModulo> GetArgsImpuestosEmpresaModulo(int id, int idMoneda, EvvaRexEntities context)
        {
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                // The CROSS JOIN, filtered to one module and one currency, yields a single row
                // that combines the module's tax mode, four values from dbo.gep by name, and the
                // currency's decimal places and rounding function.
                string cmd = @"SELECT Merlin_Modulos.DocMgr_ModoImpuestosVentasCompras,   dbo.gep('BitNoCalcularImpuestosSobreObsequios') AS BitNoCalcularImpuestosSobreObsequios, 
  dbo.gep('BitNoCalcImpuestosVentas') AS BitNoCalcImpuestosVentas, 
  dbo.gep('ImpoConsumoLicoresAfectaBaseIvaEnVentas') AS ImpoConsumoLicoresAfectaBaseIvaEnVentas, 
  dbo.gep('BitAsumirImpuestosObsequios') AS BitAsumirImpuestosObsequios, 
  Merlin_Monedas.IntPlazasDecimales, Merlin_Monedas.StrFuncionredondeo 
FROM Merlin_Modulos WITH(nolock) CROSS JOIN 
   Merlin_Monedas WITH(nolock) 
WHERE(Merlin_Modulos.IntIdModulo = @IntIdModulo and IntIdMoneda = @IntIdMoneda) 
";
                // Returns null when either the module or the currency id does not exist, because
                // the cross join then has no rows.
                var trans = (await dpCx.QueryAsync<ArgsImpuestoEmpresaModulo>(cmd, new { IntIdModulo = id ,IntIdMoneda = idMoneda})).FirstOrDefault();
                return trans;
            }
        }

        public static async Task<ArgsImpuestoPrecio> GetArgsImpuestosPrecio(decimal id, EvvaRexEntities context)
        {
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                // Reads whether the price already includes taxes and the billing value for one
                // price-list detail row.
                string cmd = @"select BitImpuestosIncluidos , NumValorFacturacion    from Merlin_ListaPreciosDetalle with(nolock)    where NumIdPrecio = @NumIdPrecio ";
                // Null when the price id is not found.
                var precio = (await dpCx.QueryAsync<ArgsImpuestoPrecio>(cmd, new { NumIdPrecio = id })).FirstOrDefault();
                return precio;
            }
        }

        private class ImpuestosCache
        {
            public decimal NumIdConcepto { get; set; }
            public long RowVer { get; set; }
            public List<ArgsImpuestosItem> Impuestos { get; set; } = new List<ArgsImpuestosItem>();
        }
    }


}
