/*
 * Reads and writes currencies and their exchange-rate rows (Merlin_Monedas_TRM) through Dapper
 * contexts. Saving a rate works in steps. It sets the base currency from the cached "IntIdMoneda"
 * parameter and strips the time from the rate date. It then stamps the creation or modification
 * user and server time, and sends one MERGE keyed on currency and day. The read methods list
 * currencies by name, return the first currency that isn't the local one, or find one currency's
 * rate for a calendar day. Each method works on its own cloned context and disposes it when done.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.MediosDePago
{
    public static class MonedaFuncs
    {
        public static async Task<bool> CreateOrUpdateTrmAsync(Merlin_Monedas_TRM trm, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                // The base currency is overwritten with the cached local currency on every call,
                // whatever the caller had set.
                trm.IntIdmonedaBase = await Cache.GetParmAsync<int>("IntIdMoneda", dpCx);
                // With the time stripped, two saves of one currency on the same day with different
                // times match the same row in the MERGE.
                trm.DatFechaTrm = trm.DatFechaTrm.TruncTime();
                
                // A blank creating user marks a new record and a filled one marks an update; the
                // MERGE below writes the creation data on insert and the modification data on update.
                if (trm.StrUsuarioCrea.IsNullOrEmptyOrWhiteSpace())
                {
                    trm.StrUsuarioCrea = trm.StrUsuarioCrea.IsNullOrEmptyOrWhiteSpace() ? dpCx.UserName : trm.StrUsuarioCrea;
                    // An existing creation date is kept, and only a default one is replaced with
                    // the server's current time.
                    trm.DatFechaCrea = trm.DatFechaCrea == default ? await SrvFuncs.NowOnServerAsync(context) : trm.DatFechaCrea;
                }
                else
                {
                    // Only the modification fields change here, so an update keeps its original
                    // creation data on the object.
                    trm.StrUsuarioModifica = dpCx.UserName;
                    trm.DatFechaModifica = await SrvFuncs.NowOnServerAsync(context);
                }

                // On a match, only the rate and the modification stamp change. ISNULL falls back
                // to the creation values when none were set, so a save taken as new that hits an
                // existing day still records a user and a date.
                string cmd = "MERGE INTO Merlin_Monedas_TRM AS target \nUSING (SELECT "
                           + "@IntIdMoneda AS IntIdMoneda, "
                           + "@DatFechaTrm AS DatFechaTrm) AS source \n"
                           + "ON target.IntIdMoneda = source.IntIdMoneda AND target.DatFechaTrm = source.DatFechaTrm \n"
                           + "WHEN MATCHED THEN \n"
                           + "    UPDATE SET NumValorTrm = @NumValorTrm, StrUsuarioModifica = ISNULL(@StrUsuarioModifica, @StrUsuarioCrea), DatFechaModifica = ISNULL(@DatFechaModifica, @DatFechaCrea) \n"
                           + "WHEN NOT MATCHED THEN \n"
                           + "    INSERT (IntIdMonedaBase,IntIdMoneda, DatFechaTrm, NumValorTrm, StrUsuarioCrea, DatFechaCrea) \n"
                           + "    VALUES (@IntIdMonedaBase, @IntIdMoneda, @DatFechaTrm, @NumValorTrm, @StrUsuarioCrea, @DatFechaCrea);";
                // Returns true when the MERGE inserted or updated at least one row.
                return await dpCx.ExecuteAsync(cmd, trm) > 0;
            }
        }

        public static async Task<Merlin_Monedas> GetMonedaTRMAsync(DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                int monedaLocal = await Cache.GetParmAsync<int>("IntIdMoneda", dpCx);
                // No ordering is applied, so with several foreign currencies the row returned
                // depends on the database. The result is null when only the local currency exists.
                Merlin_Monedas moneda = await dpCx.Select<Merlin_Monedas>()
                    .Where(x => x.IntIdMoneda != monedaLocal)
                    .FirstOrDefaultAsync();
                return moneda;
            }

        }

        public static async Task<List<Merlin_Monedas>> GetMonedasAsync(DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var monedas = await dpCx.Select<Merlin_Monedas>()
                    .OrderBy(x => x.StrNombreMoneda)
                    .ToListAsync();
                return monedas;
            }
        }

        /// <summary>
        /// Obtiene la TRM de una moneda específica en una fecha determinada.
        /// </summary>
        public static async Task<Merlin_Monedas_TRM> GetTrmByDateAsync(Merlin_Monedas moneda, DateTime fecha, DapperContext context)
        {
            // Delegates to the id overload by the currency's id.
            Merlin_Monedas_TRM trm = await GetTrmByDateAsync(moneda.IntIdMoneda, fecha, context);
            if (trm is null)
                return null;
            return trm;
        }

        /// <summary>
        /// Obtiene la TRM de una moneda específica en una fecha determinada.
        /// </summary>
        public static async Task<Merlin_Monedas_TRM> GetTrmByDateAsync(int idMoneda, DateTime fecha, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                // Loads every currency's rows dated within the given day, from the truncated date
                // up to the end-of-day function's result. The currency filter is applied
                // afterwards in memory.
                string cmd = @"select * 
    from Merlin_Monedas_TRM 
    where DatFechaTrm between dbo.fn_TruncTimePart(@fecha) and dbo.fn_Fecha_AntesDiaSiguiente(@fecha) ; 
";
                var trms = (await dpCx.QueryAsync<Merlin_Monedas_TRM>(cmd, new { fecha = fecha.ToANSI() })).ToList();

                if (trms is null || trms.Count == 0)
                {
                    return null;
                }

                // Returns null when no row for that currency falls on the day, even if other
                // currencies have rates then.
                return trms.FirstOrDefault(x => x.IntIdMoneda == idMoneda);
            }
        }
    }
}
