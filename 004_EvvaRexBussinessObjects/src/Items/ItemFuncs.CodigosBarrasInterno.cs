/*
 * Builds internal EAN-13 barcodes from a stored prefix and running counter, and loads item data:
 * the item by id, a price list detail and item costs. Each read clones the given context in a
 * using block, so the clone is disposed when the method returns. The item setup method instead
 * works directly on the caller's context, so its tax load and update share that context.
 */
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        public static async Task<List<string>> GenerarCodigosBarrasInterno(int cantidadCodigos, Tools.Dapper.DapperContext context)
        {
            // Holds one string per requested code; a zero or negative count leaves it empty.
            List<string> code = new();
            using (var dpcx = Cx.Clone(context))
            {
                decimal consecutivo = await Cache.GetParmAsync<decimal>("InternalBarcodeConsecutive", dpcx, true);
                decimal prefix = await Cache.GetParmAsync<decimal>("InternalBarcodePrefix", dpcx, false);
                for (int i = 0; i < cantidadCodigos; i++)
                {
                    // The counter is raised before each use, so the first code takes the stored
                    // value plus one.
                    consecutivo++;
                    // The base is the prefix followed by the counter left-padded to 11 digits:
                    // prefix 2 and counter 15 give "2" + "00000000015" = "200000000015". PadLeft
                    // never truncates, so a counter over 11 digits makes the base longer.
                    string? code13 = EAN13CheckDigit(prefix.ToString("G0") + consecutivo.ToString("G0").PadLeft(11, '0'));
                    code.Add(code13);
                }
                // The counter is saved once after the loop, so a failure inside the loop saves
                // nothing; with no codes requested the unchanged value is written back.
                await Cache.UpdateParmAsync("InternalBarcodeConsecutive", consecutivo, dpcx);
                return code;
            }
        }
        public static async Task AplicaConfiguracionCreacionItem(Merlin_ConceptosFacturacion item, Tools.Dapper.DapperContext dpCx)
        {
            // A null item or a non-positive id returns without reading or updating anything.
            if (item is null || item.NumIdConcepto <= 0) return;

            var impuestos = await dpCx.Select<Merlin_Impuestos_x_Concepto>()
                .WithNoLock()
                .Where(x => x.NumIdConcepto == item.NumIdConcepto)
                .ToListAsync<Merlin_Impuestos_x_Concepto>();
            // Tax rows are attached before classification, which receives the item together with
            // those rows.
            item.Merlin_Impuestos_x_Concepto = new(impuestos);
            await Impuestos.AplicarClasificacionImpuestosNuevoItemAsync(item, dpCx);
            // Only the two tax flags are written back; other changed fields on the item are not
            // saved.
            await dpCx.UpdateAsync(item, item.GetMemberNames(g => new { g.BitAplicanImpuestos, g.BitExento_Excluido }));
        }
        public static async Task<Merlin_ConceptosFacturacion?> GetItemById(decimal idItem, Tools.Dapper.DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var items = (await dpCx.Select<Merlin_ConceptosFacturacion>().Where(x => x.NumIdConcepto == idItem).WithNoLock().QueryAsync<Merlin_ConceptosFacturacion>());
                // Returns null when no item matches the id.
                return items.FirstOrDefault();
            }
        }
        public static async Task<Merlin_ListaPreciosdetalle?> ObtenerListaPrecios(decimal numIdPrecio, Tools.Dapper.DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                Merlin_ListaPreciosdetalle? listaPrecio = await dpCx.Select<Merlin_ListaPreciosdetalle>()
                                 .WithNoLock()
                                 .Where(x => x.NumIdPrecio == numIdPrecio)
                                 .FirstOrDefaultAsync<Merlin_ListaPreciosdetalle>();
                return listaPrecio;
            }
        }
        public static async Task<Merlin_ConceptosFacturacion_Costos?> ObtenerCostosItem(decimal idItem, Tools.Dapper.DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                Merlin_ConceptosFacturacion_Costos? costos = await dpCx.Select<Merlin_ConceptosFacturacion_Costos>()
                                 .WithNoLock()
                                 .Where(x => x.NumIdConcepto == idItem)
                                 .FirstOrDefaultAsync<Merlin_ConceptosFacturacion_Costos>();
                return costos;
            }
        }
    }
}
