/*
 * Runs two maintenance tasks on the database. The first takes a full backup only when the total
 * table row count differs from the count cached after the last successful backup, and old backups
 * are cleaned whenever that count has changed. The second rebuilds indexes at most once every
 * seven days. The time of the last successful rebuild is stored as compressed JSON in
 * AgentInfo.JsonExecutioninfo. Failures are reported as inconsistencies on AgentNotification.
 */
namespace EvvaRex.BussinessObjects.Agents
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Modelos.Shared;
    using Modelos.Shared.Transaccional;
    using Tools.Dapper;
    using Notifications;
    using DbTools;
    using CacheInfo;

    public class MantenimientoAgent : BaseAgent
    {
        public MantenimientoAgent() : base()
        {
            DiagnoseTasks = new List<Func<Task>>()
            {
                DiagnosticarCopiaDeBaseDeDatosAsync,
                DiagnosticarReconstruccionIndicesSemanalAsync
            };
        }

        private async Task DiagnosticarCopiaDeBaseDeDatosAsync()
        {
            try
            {
                using (var dpCx = Cx.Clone((DapperContext)Context))
                {
                    // The row count cached after the last successful backup is the only sign of
                    // change used here.
                    int previousRowCount = await Cache.GetParmAsync<int>("Agente_MantenimientoBD_RecuentdoFilas", dpCx, true);
                    int currentRowCount = await GetTotalRowCountAsync(dpCx);

                    // An unchanged count skips both the backup and the cleanup. A failed count
                    // returns 0, which matches a cached 0.
                    if (currentRowCount == previousRowCount)
                    {
                        return;
                    }

                    // The configured minutes are multiplied by 60 and 1000, so 30 minutes gives
                    // 1,800,000.
                    int? commandTimeout = await Cache.GetParmAsync<int>("Agente_MantenimientoBD_MinutosTimeOutCopiaAutomatica", dpCx, true) * 60 * 1000;
                    DateTime backupDateTime = DateTime.Now;

                    if (await DbFuncs.BackupDatabaseAsync(AgentNotification, backupDateTime, dpCx, BackupType.Full, commandTimeout))
                    {
                        // The new count is cached only after a successful backup, so a failed
                        // backup is tried again on the next run.
                        await Cache.UpdateParmAsync("Agente_MantenimientoBD_RecuentdoFilas", currentRowCount, dpCx);
                    }
                    await DbFuncs.CleanOldBackups(AgentNotification, dpCx);
                }
            }
            catch (Exception ex)
            {
                await AgentNotification.AddInconsistences(ex)
                                       .SaveChangesAsync();
            }
        }

        async Task DiagnosticarReconstruccionIndicesSemanalAsync()
        {
            try
            {
                if (AgentInfo == null) return;

                MantenimientoExecInfo execInfo;

                // Missing or unreadable execution info falls back to an empty object with no last
                // rebuild date, which makes the rebuild run now.
                if (!string.IsNullOrWhiteSpace(AgentInfo.JsonExecutioninfo))
                {
                    try
                    {
                        execInfo = Zipper.FromZJson<MantenimientoExecInfo>(AgentInfo.JsonExecutioninfo);
                    }
                    catch
                    {
                        execInfo = new MantenimientoExecInfo();
                    }
                }
                else
                {
                    execInfo = new MantenimientoExecInfo();
                }

                var nowUtc = DateTime.UtcNow;
                // A rebuild six days and 23 hours after the last one is skipped, and one at
                // exactly seven days runs.
                var mustRun = !execInfo.LastIndexRebuildUtc.HasValue ||
                              (nowUtc - execInfo.LastIndexRebuildUtc.Value) >= TimeSpan.FromDays(7);

                if (!mustRun) return;

                using (var dpCx = Cx.Clone((DapperContext)Context))
                {
                    var ok = await DbFuncs.RebuildIndexesAsync(string.Empty,
                                                              AgentNotification,
                                                              dpCx,
                                                              true);
                    if (ok)
                    {
                        // The time stamp is the one taken before the rebuild started. Only the
                        // JsonExecutioninfo column is updated.
                        execInfo.LastIndexRebuildUtc = nowUtc;
                        AgentInfo.JsonExecutioninfo = Zipper.ToZJson(execInfo);
                        await dpCx.UpdateAsync(AgentInfo, nameof(Modelos.Shared.Transaccional.EvvaRex_Agents.JsonExecutioninfo));
                    }
                    else
                    {
                        await AgentNotification
                            .AddNewLineToDescription("No se ha podido completar la reconstrucción de índices.")
                            .AddManualCloseCommand()
                            .SaveChangesAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                if (AgentNotification != null)
                    await AgentNotification.AddInconsistences(ex)
                                            .SaveChangesAsync();
            }
        }

        private async Task<int> GetTotalRowCountAsync(DapperContext context)
        {
            try
            {
                // Index ids 0 (heap) and 1 (clustered) cover each table's rows once, so the sum
                // counts every row once.
                string sql = "SELECT CONVERT(int, SUM(row_count)) FROM sys.dm_db_partition_stats WHERE index_id IN (0,1);";
                var result = await context.QueryAsync<int>(sql);
                return result.FirstOrDefault();
            }
            catch (Exception ex)
            {
                await AgentNotification.AddInconsistences(ex)
                                      .SaveChangesAsync();

                // Zero is returned after reporting the error.
                return 0;
            }
        }

        /// <summary>
        /// This object is serialized into AgentInfo.JsonExecutioninfo.
        /// </summary>
        private class MantenimientoExecInfo
        {
            public DateTime? LastIndexRebuildUtc { get; set; }
        }
    }
}
