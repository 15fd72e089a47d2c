/*
 * Runs SQL Server maintenance for the context's database: backups compressed into 7z volume
 * folders, retention cleanup of those folders, restores from a full backup plus a log chain,
 * recovery-model changes and index rebuilds. A backup passes through CanBackup, then
 * EnsureRecoveryModelAsync, then GetBackUpNameAsync, which places a .bak or .trn in the parent of
 * the configured backup folder. Next come the BACKUP statement and CompressAndCleanupBackup, which
 * writes 7z volumes into a sibling folder and moves that folder into the backup folder. Last, a
 * BackupEntry for the moved folder is appended to the metadata. That metadata, a list of
 * BackupEntry objects serialized into a cached parameter, is shared by BackupDatabaseAsync, which
 * appends to it, and CleanOldBackups, which reconciles it with disk and prunes it by age and
 * quota. The maintenance operations mostly record failures on a NotificationInfo instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;
using static EvvaRex.BussinessObjects.Notifications.LocalNotificationFuncs;

namespace EvvaRex.BussinessObjects.DbTools
{
    public static class DbFuncs
    {
        /// <summary>
        /// True when the connection's user name, lowercased and trimmed, equals "sa" exactly; for
        /// example " SA " matches, while "sa_admin" does not.
        /// </summary>
        public static bool IsSA(this DapperContext context) => context.UserName.ToLower().Trim() == "sa";

        /// <summary>
        /// Restores a database from a full backup and zero or more log files using NORECOVERY,
        /// then brings the database online WITH RECOVERY.
        /// </summary>
        /// <param name="dbName">Name of the database to (re)create</param>
        /// <param name="fullBackupPath">Absolute path to the .bak file</param>
        /// <param name="logBackupPaths">Ordered list of .trn file paths</param>
        /// <param name="context">Database context</param>
        public static async Task RestoreDatabaseAsync(
            string dbName,
            string fullBackupPath,
            List<string> logBackupPaths,
            DapperContext context)
        {
            // The notification is created and saved before any SQL runs, so a failure at any later
            // stage has a record to attach its inconsistencies to.
            var notif = await LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs.Get(Notification.SYS, "RestaurandoDB", context), $"Iniciando restauración de la base de datos {dbName} desde {fullBackupPath} con {logBackupPaths.Count} logs.").SaveChangesAsync();
            try
            {
                // All three RESTORE stages run on this single connection, one after another, so
                // each statement starts only after the previous one has finished.
                using (var connection = new SqlConnection(context.ConnectionString))
                {
                    await connection.OpenAsync();

                    // 1. Restore full backup – leave database in NORECOVERY so more logs can be applied
                    var restoreFull = $@"
                        RESTORE DATABASE [{QuoteIdentifier(dbName)}]
                        FROM DISK = @fullBackupPath
                        WITH NORECOVERY, REPLACE";
                    // REPLACE lets the restore overwrite an existing database of the same name.
                    // The file path is passed as a parameter, but the database name can only be
                    // spliced into the text, so it goes through QuoteIdentifier.
                    using (var cmd = new SqlCommand(restoreFull, connection))
                    {
                        cmd.Parameters.AddWithValue("@fullBackupPath", fullBackupPath);
                        await cmd.ExecuteNonQueryAsync();
                    }

                    // 2. Restore all log backups (in order)
                    foreach (var logPath in logBackupPaths)
                    {
                        // Logs are applied in list order, each leaving the database in the
                        // restoring state. A log out of sequence makes SQL Server reject that
                        // RESTORE; the exception lands in the catch below, and the final RECOVERY
                        // step is never reached.
                        var restoreLog = $@"
                            RESTORE LOG [{QuoteIdentifier(dbName)}]
                            FROM DISK = @logPath
                            WITH NORECOVERY";
                        using (var cmd = new SqlCommand(restoreLog, connection))
                        {
                            cmd.Parameters.AddWithValue("@logPath", logPath);
                            await cmd.ExecuteNonQueryAsync();
                        }
                    }

                    // 3. Bring the database online
                    var restoreDone = $"RESTORE DATABASE [{QuoteIdentifier(dbName)}] WITH RECOVERY";
                    // WITH RECOVERY without a FROM clause only finishes the restore sequence and
                    // brings the database online; no further logs can be applied after it.
                    using (var cmd = new SqlCommand(restoreDone, connection))
                    {
                        await cmd.ExecuteNonQueryAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are recorded on the notification and not rethrown, so the caller's task
                // completes normally whether or not the restore succeeded.
                await notif.AddInconsistences(ex).SaveChangesAsync();
            }
        }
        /// <summary>
        /// Ensures that the context's database is configured for the given recovery model.
        /// </summary>
        /// <param name="notification">Notification that receives any error.</param>
        /// <param name="context">DapperContext (must be an active connection).</param>
        /// <param name="desiredModel">The recovery model you want.</param>
        public static async Task EnsureRecoveryModelAsync(NotificationInfo notification, DapperContext context, BackupModel desiredModel = BackupModel.Full)
        {
            try
            {
                // FirstOrDefault yields null when sys.databases has no row for this name; the
                // comparison below then throws, and the exception ends up in the catch.
                var dbName = context.DatabaseName;

                // 1. Query the current recovery model
                var currentModel = (await context.QueryAsync<string>(
        "SELECT recovery_model_desc FROM sys.databases WHERE name = @dbName", new { dbName })
        ).FirstOrDefault();

                // 2. Compare and act if needed
                if (desiredModel.ToString().ToUpper().Trim() != currentModel.ToUpper().Trim())
                {
                    // Model changes can't be parameterised directly in SQL,
                    // so we build the command with the desired value.
                    var sql = $"ALTER DATABASE [{QuoteIdentifier(dbName)}] SET RECOVERY {desiredModel}";
                    // The enum name is placed straight into the statement. For example,
                    // BackupModel.Simple against a current "FULL" runs ALTER DATABASE [db] SET
                    // RECOVERY Simple. Against a current "SIMPLE" the two values match after
                    // uppercasing, and nothing runs.
                    await context.ExecuteAsync(sql);
                }
            }
            catch (Exception ex)
            {
                // Failures, including an unknown database, are added to the caller's notification
                // rather than thrown, so BackupDatabaseAsync carries on to its BACKUP statement
                // regardless.
                await notification.AddInconsistences(ex).SaveChangesAsync();
            }
        }

        /// <summary>
        /// Creates and saves a fresh notification under the "BackupDatabase" key, with a
        /// description naming the database and backup type; the backup and cleanup methods call
        /// this when handed a null notification.
        /// </summary>
        public static async Task<NotificationInfo> GetNotificationForBackupAsync(DapperContext context, BackupType backupType = BackupType.Full)
        {
            return await LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs.Get(Notification.SYS, "BackupDatabase", context), $"Iniciando backup de la base de datos {context.DatabaseName} de tipo {backupType}.").SaveChangesAsync();
        }

        /// <summary>
        /// Cleans the OLD digest generated backup files (chunks)
        /// </summary>
        /// <param name="notification"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task CleanOldBackups(NotificationInfo notification, DapperContext context)
        {
            // A null notification is replaced with a new backup notification, so every later error
            // has somewhere to be recorded.
            notification ??= await GetNotificationForBackupAsync(context);
            using var dpCx = Cx.Clone(context);
            try
            {
                // Quota is read as a decimal GB value and may be fractional. The folder parameter
                // is the same one BackupDatabaseAsync moves chunk folders into, so the entries it
                // registers live under this directory.
                var maxSpaceGB = await Cache.GetParmAsync<decimal>("Agente_MantenimientoBD_CuotaDiscoGB", dpCx);
                var daysToKeep = await Cache.GetParmAsync<int>("Agente_MantenimientoBD_DiasConservarCopia", dpCx, false);
                var dir = await Cache.GetParmAsync<string>("Agente_MantenimientoBD_RutaBackup", dpCx, false);
                var keepN = await Cache.GetParmAsync<int>("Agente_MantenimientoBD_CantidadCopiasAConservar", dpCx);
                // default safe floor even if parm missing
                if (keepN <= 0) keepN = 10;

                // --- Metadata-aware scanning ---
                BackupMetadata? loadedMeta = await LoadMetadataAsync(dpCx);
                // A failed or empty load gives metadata with no entries, which triggers the folder
                // scan below.
                BackupMetadata meta = loadedMeta ?? new BackupMetadata();

                // The scan runs only while the entry list is empty. Once any entry has been saved,
                // the folder is not rescanned, and files placed there by other means stay
                // untracked.
                if (meta.Entries == null || meta.Entries.Count == 0)
                {
                    // Bootstrap from folder once
                    meta = BootstrapFromFolder(dir, context.DatabaseName);
                    // The scanned list is saved at once, before any deletion, so the scan is not
                    // repeated on the next run even if this one fails later.
                    await SaveMetadataAsync(dpCx, meta);
                }

                // 1) Reconcile: drop entries that no longer exist on disk
                RemoveMissingFiles(dir, meta);
                // Oldest first: both retention passes walk this order, so the oldest copies are
                // the first candidates for deletion.
                var ordered = meta.Entries.OrderBy(e => e.CreatedUtc).ToList();

                // 2) Retention: prepare deletions but enforce keepN
                var deletions = new List<BackupEntry>();

                // 2a) By age (keepN becomes a floor)
                var nowUtc = DateTime.UtcNow;
                // The cutoff is computed in local time and then converted to UTC to compare with
                // CreatedUtc; for example, daysToKeep 7 puts the cutoff seven days before now. A
                // daysToKeep of 0 or less skips the age pass entirely.
                var cutoffLocal = DateTime.Now.AddDays(-daysToKeep);
                var cutoffUtc = cutoffLocal.ToUniversalTime();

                // Converts GB to bytes in decimal before truncating; for example, 2.5 GB gives 2.5
                // × 1073741824 = 2684354560 bytes. A quota of 0 or less skips the quota pass.
                long maxBytes = (long)(maxSpaceGB * 1024m * 1024m * 1024m);
                if (daysToKeep > 0)
                {
                    // Walks a copy, so deletions can grow while the list is being examined.
                    foreach (var entry in ordered.ToList())
                    {
                        // The count check keeps more than keepN entries through this pass. With 12
                        // entries and keepN 10, only the two oldest expired entries go; a third
                        // would need 12 - 2 = 10 to be above 10. Failed deletions are not counted,
                        // so a later expired entry may take their place.
                        if (entry.CreatedUtc < cutoffUtc && (ordered.Count - deletions.Count) > keepN)
                        {
                            // TryDeleteFile also returns true when nothing exists at the path, so
                            // such an entry is dropped from the metadata as if it had been
                            // deleted.
                            if (TryDeleteFile(entry.FilePath))
                            {
                                deletions.Add(entry);
                            }
                        }
                    }
                }

                // Remove newly deleted entries from working set
                if (deletions.Count > 0)
                {
                    // Removal works by reference, because the same BackupEntry objects sit in both
                    // lists; the working order is then rebuilt from what remains.
                    foreach (var d in deletions) meta.Entries.Remove(d);
                    ordered = meta.Entries.OrderBy(e => e.CreatedUtc).ToList();
                }

                // 2b) By quota: remove oldest while respecting keepN (don't essentially delete the last remaining)
                if (maxBytes > 0)
                {
                    // Sizes are re-read from disk on every call, summing all files under a folder
                    // entry, rather than taken from the stored SizeBytes.
                    long Sum() => meta.Entries.Sum(e => SafeGetLength(e.FilePath));
                    var sizeNow = Sum();

                    // Respect a minimum immutability window: do not delete copies younger than ~48h
                    var immutWindow = TimeSpan.FromHours(48);

                    // Phase 1: delete only entries outside immutable window, until under quota or keepN floor
                    foreach (var entry in ordered.ToList())
                    {
                        if (sizeNow <= maxBytes) break;
                        // entryIsImmutUtc is true when the entry is at least 48 hours old; younger
                        // entries are skipped in this phase and only become candidates in phase 2.
                        var entryIsImmutUtc = (nowUtc - entry.CreatedUtc) >= immutWindow;
                        if (!entryIsImmutUtc) continue;
                        // Deleted entries are already removed from meta.Entries here, so the count
                        // is the number remaining. The loop stops at this floor, not at keepN.
                        if (meta.Entries.Count <= 1) break; // always keep at least one

                        // Each success removes the entry and recomputes the total, so the loop
                        // reacts to the space actually freed, which is zero for an entry already
                        // gone from disk.
                        if (TryDeleteFile(entry.FilePath))
                        {
                            deletions.Add(entry);
                            meta.Entries.Remove(entry);
                            sizeNow = Sum();
                        }
                    }

                    // Phase 2: if still over quota and all old entries were immutable-protected, allow deleting within window
                    if (sizeNow > maxBytes)
                    {
                        // Phase 2 ignores age and walks the remaining entries oldest first. Copies
                        // younger than 48 hours are therefore removed too while the total stays
                        // over quota, down to a single entry.
                        foreach (var entry in meta.Entries.OrderBy(e => e.CreatedUtc).ToList())
                        {
                            if (sizeNow <= maxBytes) break;
                            if (meta.Entries.Count <= 1) break; // keep at least one
                            if (TryDeleteFile(entry.FilePath))
                            {
                                deletions.Add(entry);
                                meta.Entries.Remove(entry);
                                sizeNow = Sum();
                            }
                        }
                    }
                }

                // 3) Persist metadata and log
                await SaveMetadataAsync(dpCx, meta);
                // The description is only extended when something was deleted; otherwise the
                // notification text is left as it was.
                if (deletions.Count > 0)
                {
                    var summary = $"Se eliminaron {deletions.Count} backups (política de retención/cuota).";
                    // Each line gives the file or folder name, a byte figure and the creation time
                    // in local time. The byte figure is the stored SizeBytes when the path no
                    // longer exists, and 0 when it still does.
                    var details = string.Join("\n", deletions.Select(d => $"- {Path.GetFileName(d.FilePath)} ({(File.Exists(d.FilePath) ? 0 : d.SizeBytes)} bytes, {d.CreatedUtc.ToLocalTime():yyyy-MM-dd HH:mm:ss})"));
                    // The new description is the old one plus the summary and details, so earlier
                    // text is kept.
                    var updated = notification.ChangeDescriptionTo((notification.Description ?? string.Empty) + "\n" + summary + "\n" + details);
                    await updated.SaveChangesAsync();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a parameter read or the final metadata save,
                // ends the cleanup and is recorded on the notification. Files already deleted stay
                // deleted; the next run's reconciliation drops their entries.
                var saved = await notification.AddInconsistences(ex).SaveChangesAsync();
            }
        }

        /// <summary>
        /// Runs a full, differential or log backup, compresses it into chunks and registers its metadata.
        /// </summary>
        /// <param name="notificationInfo"></param>
        /// <param name="timestamp"></param>
        /// <param name="context"></param>
        /// <param name="backupType"></param>
        /// <param name="commandTimeOut"></param>
        /// <returns></returns>
        public static async Task<bool> BackupDatabaseAsync(NotificationInfo notificationInfo, DateTime timestamp, DapperContext context, BackupType backupType = BackupType.Full, int? commandTimeOut = null)
        {
            // CanBackup checks the backup folder and creates it if absent. When it returns false,
            // it has already written the error to a notification, and nothing else runs.
            if (await CanBackup(notificationInfo, context) == false)
            {
                return false;
            }
            using var dpCx = Cx.Clone(context);
            // A null notification is replaced here with one that names this backup type.
            notificationInfo ??= await GetNotificationForBackupAsync(context, backupType);
            try
            {
                // Log backups require the full recovery model, so the database is switched to Full
                // for Log backups and to Simple for Full and Differential ones. A failure here is
                // only recorded and does not stop the backup.
                await EnsureRecoveryModelAsync(notificationInfo,
                context, backupType == BackupType.Log ? BackupModel.Full : BackupModel.Simple);

                var dbName = context.DatabaseName;
                // The .bak or .trn file is written to the parent of the configured backup folder,
                // not into the folder itself; see GetBackUpNameAsync.
                var backupFile = await GetBackUpNameAsync(notificationInfo, timestamp, backupType, context);
                string sql;
                if (backupType == BackupType.Differential)
                {
                    // INIT overwrites any backup sets already in the target file, so each file
                    // holds only this backup.
                    sql = $@"BACKUP DATABASE [{QuoteIdentifier(dbName)}] TO DISK = @backupFile WITH DIFFERENTIAL, INIT";
                }
                else if (backupType == BackupType.Log)
                {
                    sql = $@"BACKUP LOG [{QuoteIdentifier(dbName)}] TO DISK = @backupFile WITH INIT";
                }
                else /*Full*/
                {
                    sql = $@"BACKUP DATABASE [{QuoteIdentifier(dbName)}] TO DISK = @backupFile WITH INIT";
                }

                // Only the BACKUP statement is timed. The elapsed seconds become BackupSeconds,
                // rounded to three decimals, and exclude compression and the move.
                var sw = System.Diagnostics.Stopwatch.StartNew();
                await context.ExecuteAsync(sql, new { backupFile }, commandTimeOut);
                sw.Stop();

                // Compresses the backup into 7z volumes, moves them into the backup folder and
                // deletes the raw file. It returns null on failure, in which case no metadata
                // entry is written below.
                var manifestPath = await CompressAndCleanupBackup(notificationInfo, backupFile, context);

                // Register metadata entry for the archived chunk folder
                try
                {
                    var originalBackupDir = await Cache.GetParmAsync<string>("Agente_MantenimientoBD_RutaBackup", dpCx, false);
                    // The compression step produces a folder of .7z volumes in the backup
                    // directory; that folder is registered when it exists.
                    var chunkFolder = manifestPath != null ? Path.GetDirectoryName(manifestPath) : null;
                    // The registered entry is the chunk folder. Its size is the total of every
                    // file under it, and its time is the caller's timestamp converted to UTC,
                    // which CleanOldBackups later ages it by.
                    if (chunkFolder != null && Directory.Exists(chunkFolder))
                    {
                        var meta = await LoadMetadataAsync(dpCx) ?? new BackupMetadata();
                        meta.Entries = meta.Entries ?? new List<BackupEntry>();
                        meta.Entries.Add(new BackupEntry
                        {
                            Id = Guid.NewGuid().ToString("N"),
                            FilePath = chunkFolder,
                            SizeBytes = SafeGetLength(chunkFolder),
                            CreatedUtc = timestamp.ToUniversalTime(),
                            DbName = context.DatabaseName,
                            Instance = context.InstanceName,
                            BackupType = backupType.ToString(),
                            CompressedGzip = false,
                            Notes = null,
                            BackupSeconds = Math.Round(sw.Elapsed.TotalSeconds, 3)
                        });
                        // Re-sorting keeps the saved list oldest first, even when this timestamp
                        // is earlier than existing entries.
                        meta.Entries = meta.Entries.OrderBy(e => e.CreatedUtc).ToList();
                        await SaveMetadataAsync(dpCx, meta);
                    }
                }
                catch (Exception exMeta)
                {
                    // A metadata failure is recorded but does not fail the backup; the method
                    // still reports success below.
                    await notificationInfo.AddInconsistences(new Exception("Error registrando metadatos de backup", exMeta)).SaveChangesAsync();
                }

                // Mark notification as completed and scheduled for cleanup (success)
                var endedInfo = LocalNotificationFuncs.ChangeToEndedAndMarkToDelete(notificationInfo, $"Backup de tipo {backupType} realizado exitosamente en {backupFile}.");
                // The notification is ended, marked for deletion and given a manual close command
                // before true is returned.
                await endedInfo.AddManualCloseCommand().SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                var errorInfo = LocalNotificationFuncs.ChangeToError(notificationInfo);
                // Any exception from the BACKUP statement, or from later steps outside the
                // metadata block, turns the notification into an error, and the method returns
                // false.
                await errorInfo.AddInconsistences(ex).AddManualCloseCommand().SaveChangesAsync();
            }

            return false;
        }

        // --- helpers ---

        // In-file master backup metadata persistence model (for digest/chunk backups)
        private class BackupEntry
        {
            /// <summary>
            /// A new Guid formatted with "N": 32 hex digits without hyphens.
            /// </summary>
            public string? Id { get; set; }
            /// <summary>
            /// Holds either a single file found by the folder scan or a chunk folder registered
            /// after a backup; the delete and size helpers handle both.
            /// </summary>
            public string? FilePath { get; set; }
            /// <summary>
            /// Captured once, when the entry is created; retention re-reads sizes from disk
            /// instead.
            /// </summary>
            public long SizeBytes { get; set; }
            public DateTime CreatedUtc { get; set; }
            public string? DbName { get; set; }
            public string? Instance { get; set; }
            public string? BackupType { get; set; }
            /// <summary>
            /// Defaults to true, but the folder scan sets it from the file extension and
            /// BackupDatabaseAsync sets it to false.
            /// </summary>
            public bool CompressedGzip { get; set; } = true;
            public string? Notes { get; set; }
            /// <summary>
            /// Seconds spent in the BACKUP statement; 0 for entries built by the folder scan.
            /// </summary>
            public double BackupSeconds { get; set; }
        }
        /// <summary>
        /// Root object serialized with ToZJson into the metadata parameter and read back with
        /// FromZJson.
        /// </summary>
        private class BackupMetadata
        {
            public List<BackupEntry> Entries { get; set; } = new();
        }

        /// <summary>
        /// Row shape of the fragmentation query in RebuildIndexesAsync; the property names match
        /// the query's column aliases.
        /// </summary>
        private class IndexStatsInfo
        {
            public string SchemaName { get; set; } = null;
            public string TableName { get; set; } = null;
            public string IndexName { get; set; } = null;
            public int IndexId { get; set; }
            public double AvgFragmentationInPercent { get; set; }
            public long PageCount { get; set; }
        }

        /// <summary>
        /// Doubles each closing bracket so the name can sit inside [ ]; for example, a]b becomes
        /// a]]b, giving [a]]b]. Callers add the brackets themselves, and null stays null.
        /// </summary>
        private static string QuoteIdentifier(string name) => name?.Replace("]", "]]");

        // --- helper methods for retention and metadata ---
        private static async Task<bool> CanBackup(NotificationInfo notification, DapperContext context)
        {
            // A null notification is replaced with a new backup notification, so the path errors
            // below can be recorded.
            notification ??= await GetNotificationForBackupAsync(context);
            try
            {
                using var dpCx = Cx.Clone(context);
                // Three failure outcomes exist. A blank path and a path that can't be created both
                // mark the notification as an error and schedule it for deletion; any other
                // exception only adds an inconsistency.
                var backupPath = await Cache.GetParmAsync<string>("Agente_MantenimientoBD_RutaBackup", dpCx, false);
                if (backupPath.IsNullOrEmptyOrWhiteSpace())
                {
                    await notification.ChangeToErrorAndMarkToDelete(Errors.MANTENIMIENTO_FaltaRutabackUp.Descripcion).SaveChangesAsync();
                    return false;
                }

                // A missing folder is created on the spot instead of being treated as an error.
                if (!Directory.Exists(backupPath))
                {
                    try
                    {
                        Directory.CreateDirectory(backupPath);
                    }
                    catch (Exception)
                    {
                        await notification.ChangeToErrorAndMarkToDelete(Errors.MANTENIMIENTO_RutabackUpIncorrecta.Descripcion).SaveChangesAsync();
                        return false;
                    }
                }
                return true;
            }
            catch (Exception otherError)
            {
                await notification.AddInconsistences(new Exception(Errors.MANTENIMIENTO_RutabackUpOtros.Descripcion, otherError)).SaveChangesAsync();
                return false;
            }
        }

        /// <summary>
        /// Returns null when the parameter is blank, or when reading or deserializing it throws, so
        /// the caller starts over with an empty list.
        /// </summary>
        private static async Task<BackupMetadata?> LoadMetadataAsync(DapperContext context)
        {
            try
            {
                var data = await Cache.GetParmAsync<string>("Agente_MantenimientoBD_BackUpMetadata", context);
                if (string.IsNullOrWhiteSpace(data)) return null;
                var metadata = Modelos.Shared.Zipper.FromZJson<BackupMetadata>(data, false);
                return metadata;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Serializes the entire list and writes it over the previous value, so the most recent
        /// save replaces everything stored before it.
        /// </summary>
        private static async Task SaveMetadataAsync(DapperContext context, BackupMetadata metadata)
        {
            var z = metadata.ToZJson();
            await Cache.UpdateParmAsync("Agente_MantenimientoBD_BackUpMetadata", z, context);
        }

        /// <summary>
        /// Builds metadata from an existing folder. Only *.gz and *.bak files whose names start
        /// with the database name plus an underscore are kept.
        /// </summary>
        private static BackupMetadata BootstrapFromFolder(string dir, string dbName)
        {
            var meta = new BackupMetadata();
            // A blank or nonexistent folder yields empty metadata.
            if (string.IsNullOrWhiteSpace(dir) || !Directory.Exists(dir)) return meta;
            var files = Directory.GetFiles(dir, "*.gz")
                .Concat(Directory.GetFiles(dir, "*.bak"))
                .OrderBy(f => f)
                .ToList();
            foreach (var f in files)
            {
                try
                {
                    var fi = new FileInfo(f);
                    if (!fi.Exists) continue;
                    if (!fi.Name.StartsWith(dbName + "_", StringComparison.OrdinalIgnoreCase)) continue;
                    // The file's creation time is the fallback when the name holds no parseable
                    // date.
                    var ts = fi.CreationTimeUtc;
                    // The extension is dropped and the name split on underscores. For
                    // {db}_{yyyyMMdd}_{HHmmss}, the second part gives the date and the third the
                    // time. A valid date with no valid time keeps midnight, and the result is read
                    // as local time, then converted to UTC.
                    var parts = Path.GetFileNameWithoutExtension(fi.Name).Split('_');
                    if (parts.Length >= 2)
                    {
                        if (DateTime.TryParseExact(parts[1], "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var date))
                        {
                            if (parts.Length >= 3 && DateTime.TryParseExact(parts[2], "HHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var time))
                            {
                                date = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
                            }
                            ts = DateTime.SpecifyKind(date, DateTimeKind.Local).ToUniversalTime();
                        }
                    }
                    // Entries built here have no instance name and a zero backup duration, and
                    // their gzip flag follows the extension. An error on any single file skips
                    // only that file.
                    meta.Entries.Add(new BackupEntry
                    {
                        Id = Guid.NewGuid().ToString("N"),
                        FilePath = fi.FullName,
                        SizeBytes = fi.Length,
                        CreatedUtc = ts,
                        DbName = dbName,
                        Instance = null,
                        BackupType = fi.Extension.Equals(".trn", StringComparison.OrdinalIgnoreCase)
                            ? BackupType.Log.ToString()
                            : BackupType.Full.ToString(),
                        CompressedGzip = fi.Extension.Equals(".gz", StringComparison.OrdinalIgnoreCase),
                        BackupSeconds = 0
                    });
                }
                catch
                {
                    // ignore single file errors
                }
            }
            // Sorted by the derived timestamp, so retention sees the oldest entries first.
            meta.Entries = meta.Entries.OrderBy(e => e.CreatedUtc).ToList();
            return meta;
        }

        /// <summary>
        /// Drops entries whose path is blank or exists neither as a file nor as a folder; an
        /// exception while checking also counts as missing. Removal happens after the scan, because
        /// the list can't change while it is being enumerated.
        /// </summary>
        private static void RemoveMissingFiles(string dir, BackupMetadata meta)
        {
            if (meta == null || meta.Entries == null) return;
            var missing = new List<BackupEntry>();
            foreach (var e in meta.Entries)
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(e.FilePath) || (!File.Exists(e.FilePath) && !Directory.Exists(e.FilePath)))
                        missing.Add(e);
                }
                catch { missing.Add(e); }
            }
            foreach (var m in missing) meta.Entries.Remove(m);
        }

        /// <summary>
        /// Deletes a file, or a folder with all its contents. A blank or nonexistent path counts as
        /// success; only an exception returns false.
        /// </summary>
        private static bool TryDeleteFile(string path)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
                {
                    File.Delete(path);
                }
                else if (!string.IsNullOrWhiteSpace(path) && Directory.Exists(path))
                {
                    Directory.Delete(path, recursive: true);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a file's length, or for a folder the total of all files in it and its
        /// subfolders. Returns 0 when neither exists or reading fails.
        /// </summary>
        private static long SafeGetLength(string path)
        {
            try
            {
                var fi = new FileInfo(path);
                if (fi.Exists) return fi.Length;
                if (Directory.Exists(path)) return new DirectoryInfo(path).EnumerateFiles("*", SearchOption.AllDirectories).Sum(f => f.Length);
            }
            catch
            {
                // ignore
            }
            return 0L;
        }

        /// <summary>
        /// Smart index rebuild using SQL Server's native dynamic management views
        /// (sys.dm_db_index_physical_stats).
        /// </summary>
        /// <param name="tableName">If specified, only processes indexes on the given table (null = whole database).</param>
        /// <param name="notification">Existing notification or null to create a new one.</param>
        /// <param name="context">Database context.</param>
        /// <param name="useOnline">If true, uses ONLINE = ON for REBUILD operations.</param>
        /// <returns>True if the process completed without errors.</returns>
        public static async Task<bool> RebuildIndexesAsync(
            string? tableName,
            NotificationInfo notification,
            DapperContext context,
            bool useOnline = true)
        {
            // Without a notification from the caller, a new one is created and saved first, so
            // per-index progress and errors have a target.
            notification ??= await LocalNotificationFuncs.ChangeDescriptionTo(
                    LocalNotificationFuncs.Get(Notification.SYS, "RebuildIndexesSmartManaged", context),
                    $"Iniciando reconstrucción inteligente de índices (C# managed) en la base de datos {context.DatabaseName}.")
                .SaveChangesAsync();

            int indexesRebuilt = 0;
            // Each bracketed schema.table is stored once, however many of its indexes were
            // touched, so statistics are updated once per table.
            var affectedTables = new HashSet<string>();

            try
            {
                // Compute fragmentation stats from sys.dm_db_index_physical_stats
                var statsSql = @"
                    SELECT s.name AS SchemaName, t.name AS TableName, i.name AS IndexName, i.index_id as IndexId, ps.avg_fragmentation_in_percent as AvgFragmentationInPercent, ps.page_count as PageCount
                    FROM sys.tables t
                    INNER JOIN sys.schemas s ON t.schema_id = s.schema_id
                    INNER JOIN sys.indexes i ON t.object_id = i.object_id AND i.index_id > 0 AND i.is_disabled = 0 AND i.type IN (1,2)
                    CROSS APPLY sys.dm_db_index_physical_stats(DB_ID(), t.object_id, i.index_id, NULL, 'SAMPLED') ps
                    WHERE t.is_ms_shipped = 0
                      AND (@TableName IS NULL OR t.name = @TableName)
                      AND ps.page_count >= 100
                    ORDER BY s.name, t.name, i.name;";

                // The query keeps enabled clustered and nonclustered indexes (types 1 and 2) of
                // user tables with at least 100 pages, read in SAMPLED mode; a null tableName
                // matches every table. A commandTimeout of 0 removes the time limit for the scan.
                var indexStats = await context.QueryAsync<IndexStatsInfo>(statsSql, new { TableName = tableName }, commandTimeout: 0);
                var indexList = indexStats.ToList();
                // total counts every index the query returned, including those skipped later, so
                // the final message can report fewer processed than total.
                int total = indexList.Count;
                int processed = 0;

                foreach (var idx in indexList)
                {
                    // A null command means fragmentation under 5%; that index is skipped and not
                    // counted as processed.
                    string? cmd = BuildIndexCommand(idx);
                    if (cmd == null) continue;

                    // The table is added before the command runs, so a table whose rebuild failed
                    // still gets its statistics updated.
                    var schemaTable = $"[{QuoteIdentifier(idx.SchemaName)}].[{QuoteIdentifier(idx.TableName)}]";
                    affectedTables.Add(schemaTable);

                    // Per-index failures are recorded inside ExecuteIndexCommandAsync and return
                    // false, so the loop continues. processed counts attempts; indexesRebuilt
                    // counts successes.
                    if (await ExecuteIndexCommandAsync(cmd, idx))
                        indexesRebuilt++;
                    processed++;
                }

                // Update statistics after certain work; here we update all impacted tables once
                await UpdateStatisticsForTablesAsync();

                // This point returns true even when some index commands or statistics updates
                // failed, since the helpers catch those failures themselves.
                await notification.ChangeToEndedAndMarkToDelete($"Reconstrucción inteligente de índices (C# managed) completada. Procesados: {processed} de {total}.").AddManualCloseCommand().SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await notification.ChangeToError().AddInconsistences(ex).AddManualCloseCommand().SaveChangesAsync();
            }
            return false;

            // ---------- local helpers ----------
            string? BuildIndexCommand(IndexStatsInfo idx)
            {
                var schema = QuoteIdentifier(idx.SchemaName);
                var table = QuoteIdentifier(idx.TableName);
                var index = QuoteIdentifier(idx.IndexName);
                var frag = idx.AvgFragmentationInPercent;
                var pages = idx.PageCount;

                // Picks an action by fragmentation percent. For example, 42 and 12 both produce a
                // REBUILD statement, while 3 produces null. SORT_IN_TEMPDB puts the rebuild's
                // intermediate sort in tempdb, and useOnline adds ONLINE = ON.
                if (frag >= 30)
                {
                    return $"ALTER INDEX [{index}] ON [{schema}].[{table}] REBUILD " +
                           (useOnline ? "WITH (ONLINE = ON, SORT_IN_TEMPDB = ON)" : "WITH (SORT_IN_TEMPDB = ON)") + ";";
                }
                else if (frag >= 5)
                {
                    return $"ALTER INDEX [{index}] ON [{schema}].[{table}] REBUILD " +
                           (useOnline ? "WITH (ONLINE = ON, SORT_IN_TEMPDB = ON)" : "WITH (SORT_IN_TEMPDB = ON)") + ";";
                }
                else // 0–5%
                {
                    return null; // skip
                }
            }

            async Task<bool> ExecuteIndexCommandAsync(string cmd, IndexStatsInfo idx)
            {
                var schema = idx.SchemaName;
                var table = idx.TableName;
                var index = idx.IndexName;
                var frag = idx.AvgFragmentationInPercent;
                var pages = idx.PageCount;
                // The log label is chosen by searching the command text for "REBUILD".
                var opType = cmd.Contains("REBUILD") ? "REBUILD" : "REORGANIZE";
                try
                {
                    // Each success appends the index, table, fragmentation to one decimal and page
                    // count to the notification and saves it, so progress is visible while the
                    // loop is still running.
                    await context.ExecuteAsync(cmd, commandTimeout: 0);
                    await notification.AddToDescription($"{opType} ejecutado en índice [{index}] de [{schema}].[{table}] (fragmentación: {frag:F1}%, páginas: {pages})").SaveChangesAsync();
                    return true;
                }
                catch (Exception ex)
                {
                    await notification.AddInconsistences(new Exception($"Error en {opType} índice [{index}] de [{schema}].[{table}]: {ex.Message}", ex)).SaveChangesAsync();
                    return false;
                }
            }

            async Task UpdateStatisticsForTablesAsync()
            {
                // Works over the names gathered in the main loop. A failure on one table is
                // recorded, and the remaining tables are still updated.
                foreach (var schemaTable in affectedTables)
                {
                    try
                    {
                        await context.ExecuteAsync($"UPDATE STATISTICS {schemaTable};", commandTimeout: 0);
                    }
                    catch (Exception ex)
                    {
                        await notification.AddInconsistences(new Exception($"Error ejecutando UPDATE STATISTICS en {schemaTable}: {ex.Message}", ex)).SaveChangesAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Creates the folder, along with any missing parent folders, when it is absent.
        /// </summary>
        internal static void EnsureFolder(string folder)
        {
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// Reads the 7z volume size in MB; any exception during the read falls back to 256.
        /// </summary>
        internal static async Task<int> GetChunkSizeMbAsync(DapperContext ctx)
        {
            try
            {
                using var dpCx = Cx.Clone(ctx);
                int? size = null;
                try { size = await Cache.GetParmAsync<int>("Agente_MantenimientoBD_BackUpChunckSize", dpCx); } catch { }
                return size ?? 256;
            }
            catch { }
            return 256;
        }

        /// <summary>
        /// Runs 7z to archive inputFile into outputDir as Parte.7z, split into volumes of chunkMb
        /// megabytes, and throws when the exit code is not zero. The return value is the number of
        /// output lines containing "Creating archive".
        /// </summary>
        internal static async Task<int> CompressToManifestChunksAsync(string inputFile, string outputDir, int chunkMb)
        {
            // Calls 7z and emits chunks to outputDir, returns number of chunks created
            string sevenZipPath = Path7Zip();
            string outputBaseArchive = Path.Combine(outputDir, Path.GetFileNameWithoutExtension(inputFile) ?? string.Empty);
            string args = BuildCompressionArgs();
            var processStartInfo = new System.Diagnostics.ProcessStartInfo
            {
                FileName = sevenZipPath,
                Arguments = args,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using var process = new System.Diagnostics.Process { StartInfo = processStartInfo };
            // Standard output is read to the end before standard error, and both are echoed to the
            // console.
            process.Start();
            string output = await process.StandardOutput.ReadToEndAsync();
            string error = await process.StandardError.ReadToEndAsync();
            process.WaitForExit();
            Console.WriteLine(output);
            if (!string.IsNullOrEmpty(error)) Console.WriteLine("Errors: " + error);
            // A nonzero exit becomes an exception carrying the stderr text, which
            // CompressAndCleanupBackup catches and records.
            if (process.ExitCode != 0) throw new InvalidOperationException($"7z terminó con código {process.ExitCode}: {error}");
            int chunkCount = 0;
            foreach (var line in output.Split('\n'))
            {
                if (line.Contains("Creating archive")) chunkCount++;
            }
            return chunkCount;

            string Path7Zip() => Get7ZipExecutablePath();
            // For chunkMb 256, output folder X and input Y.bak, this yields: a -t7z -mx5 -mmt
            // -v256m "X\Parte.7z" "Y.bak". The -v switch makes 7z write numbered volumes such as
            // Parte.7z.001.
            string BuildCompressionArgs()
            {
                string compSettings = "-mx5"; // keep same compression
                string volumeToken = $"-v{chunkMb}m";
                string type = "-t7z";
                string inTok = "\"" + inputFile + "\"";
                string outTok = "\"" + outputDir + "\\Parte.7z\""; // direct output to chunk folder
                return $"a {type} {compSettings} -mmt {volumeToken} {outTok} {inTok}";
            }
        }

        /// <summary>
        /// Expects 7z.exe under tools\7zip in the application's base directory. Existence is not
        /// checked here, so a missing executable only fails when the process starts.
        /// </summary>
        internal static string Get7ZipExecutablePath()
        {
            string appDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string sevenZipPath = Path.Combine(appDirectory, "tools", "7zip", "7z.exe");
            return sevenZipPath;
        }

        /// <summary>
        /// Reads the configured backup folder, creating it if needed; chunk folders end up here
        /// after the move.
        /// </summary>
        internal static async Task<string> GetFinalBackupDirAsync(DapperContext ctx)
        {
            using var dpCx = Cx.Clone(ctx);
            var backupDir = await Cache.GetParmAsync<string>("Agente_MantenimientoBD_RutaBackup", dpCx, false);
            if (!Directory.Exists(backupDir)) Directory.CreateDirectory(backupDir);
            return backupDir;
        }

        /// <summary>
        /// Directory.Move throws when the destination already exists, so a folder of the same name
        /// is deleted first; if that delete fails, the move throws. The method runs synchronously
        /// and returns the new folder path.
        /// </summary>
        internal static string MoveFolderToBackupFinalAsync(string folderSandbox, string finalDir)
        {
            var targetChunkFolder = Path.Combine(finalDir, Path.GetFileName(folderSandbox));
            if (Directory.Exists(targetChunkFolder))
            {
                try { Directory.Delete(targetChunkFolder, recursive: true); } catch { /* ignore */ }
            }
            Directory.Move(folderSandbox, targetChunkFolder);
            return targetChunkFolder;
        }

        /// <summary>
        /// Sets both the creation time and the last-write time to the current UTC time, ignoring
        /// any error.
        /// </summary>
        internal static void TouchFile(string path)
        {
            try
            {
                var now = DateTime.UtcNow;
                File.SetCreationTimeUtc(path, now);
                File.SetLastWriteTimeUtc(path, now);
            }
            catch { }
        }

        /// <summary>
        /// Builds {db}_{yyyyMMdd_HHmmss}.trn for log backups and .bak otherwise, placed in the
        /// parent of the configured backup folder; with folder X\Backups\Db, the file lands in
        /// X\Backups. That parent is created if missing. On error, the problem is recorded and null
        /// is returned.
        /// </summary>
        public static async Task<string> GetBackUpNameAsync(NotificationInfo notification, DateTime date, BackupType backupType, DapperContext context)
        {
            try
            {
                using var dpCx = Cx.Clone(context);
                var backupDir = await Cache.GetParmAsync<string>("Agente_MantenimientoBD_RutaBackup", dpCx, false);

                // Determine extension by type
                var extension = backupType == BackupType.Log ? ".trn" : ".bak";

                // Compute the sandbox directory from the parm (parent of the backup folder)
                string sandboxDir;
                try
                {
                    var parent = Directory.GetParent(backupDir);
                    sandboxDir = parent?.FullName ?? backupDir; // fall back to same if root
                }
                catch
                {
                    sandboxDir = backupDir;
                }

                if (!Directory.Exists(sandboxDir))
                {
                    Directory.CreateDirectory(sandboxDir);
                }

                // Generate a timestamped backup file name
                var backUpName = Path.Combine(sandboxDir, $"{context.DatabaseName}_{date:yyyyMMdd_HHmmss}{extension}");

                return backUpName;
            }
            catch (Exception ex)
            {
                await notification.AddToDescription($"Error al obtener la ruta base del backup: {ex.Message}").AddInconsistences(ex).SaveChangesAsync();
            }
            return null;
        }

        /// <summary>
        /// Compresses a backup file into 7z volumes inside its own folder, moves that folder to the final backup directory
        /// and deletes the original backup file.
        /// </summary>
        /// <param name="notification"></param>
        /// <param name="backupFile"></param>
        /// <param name="context"></param>
        /// <returns>Path of the manifest inside the moved chunk folder, or null on error.</returns>
        public static async Task<string?> CompressAndCleanupBackup(NotificationInfo notification, string backupFile, DapperContext context)
        {
            try
            {
                // Build {db}_{yyyyMMdd_HHmmss} folder name from the .bak file name
                var sandboxDir = Path.GetDirectoryName(backupFile);
                var baseNameNoExt = Path.GetFileNameWithoutExtension(backupFile);
                // The chunk folder is named after the backup file without its extension and sits
                // beside it; for example, X\Backups\Shop_{timestamp}.bak gets the folder
                // X\Backups\Shop_{timestamp}.
                var chunkFolderSandbox = Path.Combine(sandboxDir, baseNameNoExt);

                // Ensure chunk folder in sandbox
                EnsureFolder(chunkFolderSandbox);

                // Get chunk size from settings (MB)
                int chunkSizeMb = await GetChunkSizeMbAsync(context);

                // Compress directly into the chunk folder
                int parts = await CompressToManifestChunksAsync(backupFile, chunkFolderSandbox, chunkSizeMb);

                // Prepare final backup dir and move chunk folder there
                var finalDir = await GetFinalBackupDirAsync(context);
                // The folder keeps its name when it moves into the configured backup folder, the
                // child of the directory the backup was written to.
                var targetChunkFolder = MoveFolderToBackupFinalAsync(chunkFolderSandbox, finalDir);

                // Cleanup original backup file and any leftover .gz files of this backup
                TryDeleteFile(backupFile);
                // The raw backup is deleted only after the move has succeeded. Leftover .gz files
                // with the same base name in the sandbox folder are removed too, and errors here
                // are ignored.
                try
                {
                    // Remove any .gz files that belong to this backup base name in the sandbox folder (safety)
                    foreach (var gz in Directory.GetFiles(sandboxDir, baseNameNoExt + "*.gz"))
                        TryDeleteFile(gz);
                }
                catch { }

                // Return manifest path for upload trigger
                return Path.Combine(targetChunkFolder, "manifest.json");
            }
            catch (Exception ex)
            {
                // A failure before the return leaves the raw backup file in place and returns
                // null, which makes BackupDatabaseAsync skip metadata registration.
                await notification.AddInconsistences(ex).SaveChangesAsync();
                return null;
            }
        }
        /// <summary>
        /// Backs up master, msdb and model straight into the configured backup folder as
        /// uncompressed .bak files, outside the chunk and metadata flow. A failure on one database
        /// is recorded, and the next one is still tried.
        /// </summary>
        public static async Task BackupSystemDatabasesAsync(NotificationInfo notificationInfo, DateTime date, DapperContext context)
        {
            string[] systemDbs = { "master", "msdb", "model" };
            using var dpCx = Cx.Clone(context);
            foreach (var db in systemDbs)
            {
                try
                {
                    var backupDir = await Cache.GetParmAsync<string>("Agente_MantenimientoBD_RutaBackup", dpCx, false);
                    var backupFile = $@"{Path.Combine(backupDir, $"{db}_{date:yyyyMMdd_HHmmss}.bak")}";
                    // The names come from the fixed array above, so they are bracketed without
                    // QuoteIdentifier; the file path goes in as a parameter.
                    var sql = $"BACKUP DATABASE [{db}] TO DISK = @backupFile WITH INIT";
                    await context.ExecuteAsync(sql, new { backupFile });
                }
                catch (Exception ex)
                {
                    await notificationInfo.AddInconsistences(ex).SaveChangesAsync();
                }
            }
        }

    }
}
