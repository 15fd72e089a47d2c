/*
 * Inventory helpers that fill last-cost figures into an analysis result, load a physical
 * inventory's header, read the serial movements of a document and transaction, look up serial
 * records by item, and check whether an inventory already has detail rows. Each method opens its
 * own connection from the given DapperContext, or through Cx.CloneOrDefault, and disposes it
 * before returning. The cost routine builds one query template and reuses it once per detail row
 * on a single connection.
 */
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Engine;
using Serilog;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Contabilidad;
using EvvaRex.Modelos.Shared.Pos;
using System.ComponentModel.DataAnnotations;
using NReco.PivotData;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.BussinessObjects.Inventario
{
    public static partial class InvFuncs
    {




        /// <summary>
        /// For each detail row, runs the template with the item's concept id and FechaFinal. It
        /// sets NumUltimoCosto and NumUltimoCostoTotal as that cost times SaldoCantidad: a cost of
        /// 12.5 with a balance of 4 gives 50. A null or empty Detalle leaves everything untouched
        /// and never starts progress.
        /// </summary>
        public static async Task TraerCostoUltimoConceptoInventario(this AnalisisInvResult result,
    FiltroAnalisisInv filtro, ProgresoTarea progreso, DapperContext context = null)
        {
            if (result.Detalle != null && result.Detalle.Any())
            {
                progreso.IniciarProgreso(result.Detalle.Count());
                string sql = SqlCostoUltimoConceptoInventario(filtro);
                // A single connection serves every item, and the finally block disposes it even
                // when a query throws partway through.
                var conn = Cx.CloneOrDefault(context);
                try
                {
                    foreach (var item in result.Detalle)
                    {
                        // The counter is raised before the query runs, so it counts items started
                        // rather than items finished.
                        progreso.NumeroTareasProcesadas++;
                        // The concept id is spliced into the SQL as text, so every item gets its
                        // own statement string.
                        var sql2 = sql.Replace("***ITEM***", item.NumIdConcepto.ToString().Trim());
                        // No row in the cost history, or a null cost, arrives here as null.
                        var costoU = (await conn.QueryAsync<decimal?>(sql2, new { filtro.FechaFinal })).FirstOrDefault();
                        if (costoU != null)
                        {
                            item.NumUltimoCosto = costoU.GetValueOrDefault();
                            item.NumUltimoCostoTotal = item.NumUltimoCosto * item.SaldoCantidad;
                        }
                        else
                        {
                            // An item with no cost on or before FechaFinal gets zero cost and zero
                            // total, not the value it had before.
                            item.NumUltimoCosto = 0;
                            item.NumUltimoCostoTotal = 0;
                        }
                    }
                }
                finally
                {
                    conn?.Dispose();
                }




            }
        }

        /// <summary>
        /// Last cost of one item up to the filter's final date (@FechaFinal), from its cost history;
        /// ***ITEM*** stands for the item's concept id and is replaced by the caller for each item.
        /// </summary>
        private static string SqlCostoUltimoConceptoInventario(FiltroAnalisisInv filtro)
        {
            return "select top 1 NumCostoUltimo from Merlin_ConceptosFacturacion_Costos with(nolock) " +
                   "where NumIdConcepto = ***ITEM*** and DatFechaCosto <= @FechaFinal order by DatFechaCosto desc ";
        }


        /// <summary>
        /// Header is null when no inventory has this id. The engine is built on the connection
        /// opened here.
        /// </summary>
        public static async Task<EngineInventarioFisico> GetInventarioByIdInv(decimal idInv, DapperContext context)
        {
            using (var conn = context.CloneOrDefault())
            {
                var engine = new EngineInventarioFisico(conn);
                engine.Header = await conn.Select<Merlin_Inv_InventarioFisico_Enc>()
                    .Where(x => x.NumIdInventarioFisico == idInv)
                    .FirstOrDefaultAsync();
                return engine;
            }
        }

        /// <summary>
        /// In MemoryImport mode, each movement comes back with its serial catalog record attached,
        /// and that record links back to the movement. In every other mode, only the movement rows
        /// are read.
        /// </summary>
        public static async Task<List<Merlin_Movimientos_Seriales>> GetSerialesValidacionDocumento(
    string idDoc, decimal idTrans,
    ModoProcesamiento modo, DapperContext context)
        {
            if (modo == ModoProcesamiento.MemoryImport)
            {
                using (var conn = context.Clone())
                {
                    string sql = @"select m.* , '_SplitPoint_' as _SplitPoint_, 
       s.* 
    from Merlin_Movimientos_Seriales as m 
        left outer join Merlin_ConceptosFacturacion_Seriales as s on m.NumIdSerial = s.NumIdSerial 
    where m.StrIdDocumento = @IdDoc and m.NumIdTransaccion = @IdTrans 
";
                    // splitOn names the marker column, so Dapper maps the columns after it to the
                    // serial record.
                    var y = await conn.QueryAsync<Merlin_Movimientos_Seriales, Merlin_ConceptosFacturacion_Seriales, Merlin_Movimientos_Seriales>
                        (sql, (m, s) => { m.Merlin_ConceptosFacturacion_Seriales = s; s.Parent = m; return m; }, new { IdDoc = idDoc, IdTrans = idTrans },
                        splitOn: "_SplitPoint_");

                    return y.ToList();
                }


            }
            else
            {
                using (var conn = context.Clone())
                {
                    var seriales = await conn.Select<Merlin_Movimientos_Seriales>()
    .Where(x => x.StrIdDocumento == idDoc && x.NumIdTransaccion == idTrans)
    .ToListAsync();

                    return seriales;
                }
            }


        }




        /// <summary>
        /// Matches on the serial text and item, reading without locks, and returns null when
        /// nothing matches.
        /// </summary>
        public static async Task<Merlin_ConceptosFacturacion_Seriales> ObtenerMerlin_ConceptosFacturacion_SerialesPorSerialIdItem(decimal idItem, string codigoSerial, DapperContext context)
        {
            using (var conn = context.Clone())
            {
                var result = (await conn.Select<Merlin_ConceptosFacturacion_Seriales>()
                        .WithNoLock()
                        .Where(x => x.StrSerial == codigoSerial && x.NumIdConcepto == idItem)
                        .FirstOrDefaultAsync());

                return result;
            }
        }


        /// <summary>
        /// All three of item, serial id and serial text must match, and this query has no lock
        /// hint.
        /// </summary>
        public static async Task<Merlin_ConceptosFacturacion_Seriales> ObtenerMerlin_ConceptosFacturacion_SerialesPorIdItem(decimal idItem, decimal idSerial, string codigoSerial, DapperContext context)
        {
            using (var conn = context.Clone())
            {
                var result = (await conn.Select<Merlin_ConceptosFacturacion_Seriales>()
                        .Where(x => x.NumIdConcepto == idItem && x.NumIdSerial == idSerial && x.StrSerial == codigoSerial)
                        .FirstOrDefaultAsync());

                return result;
            }
        }


        /// <summary>
        /// Counts detail rows for the header's inventory id, so inv.Header must be set before this
        /// is called.
        /// </summary>
        public static async Task<bool> ContieneSerialInv(this EngineInventarioFisico inv, DapperContext context)
        {
            using (var conn = context.CloneOrDefault())
            {
                //Esta funcion retorna true si el id del inventario ya se encuentra asociado con el cuerpo del inventario no importando el estado del inventario si es pendiente o ya procesado
                return await conn.SelectCount<Merlin_Inv_InventarioFisico_Detalle>()
                    .Where(x => x.NumIdInventarioFisico == inv.Header.NumIdInventarioFisico)
                    .FirstOrDefaultAsync<decimal>() > 0;
            }
        }


    }




}
