/*
 * Runs a stage that backs up the target database and can restore a database from a .bak or zipped
 * .bak file, using settings read from DbToolsCompare_Scripts.xml. Compare queues a single backup
 * item and marks comparison complete, and UpdateTarget wraps the backup in a task for the caller
 * to start. Backup and restore report through the same two event handlers, which write percentages
 * to SyncState.ProgresoActualizar and set OperationFinished, the flag the restore waits on. The
 * automatic restore reads UpdateSettings, unzips when a zip exists, restores onto the source
 * server and then points the target server at it.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.DbTools
{
    public class DbToolsStage_BackUpRestore : SyncStageBase
    {
        private UpdateSettings _MyUpdateSettings;

        public DbToolsStage_BackUpRestore(DbToolsConnectionObjects conn)
        {
            // Invoque base
            Init(conn, "Copia de seguridad");
            // Both constructors make the stage run once; they differ only in whether a progress
            // receiver is attached to SyncState.
            Runs = 0; // Una sola vaz
            StageRunMode = RunMode.OnlyOnce;
            // Desactive progreso
            SyncState.Progreso = null;
        }

        public DbToolsStage_BackUpRestore(DbToolsConnectionObjects conn, IProgreso progreso)
        {
            // Invoque base
            Init(conn, "Copia de seguridad");
            Runs = 0; // Una sola vaz
            StageRunMode = RunMode.OnlyOnce;

            // Pasece progreso
            SyncState.Progreso = progreso;
        }

        /// <summary>
        /// The one-argument RestoreDataBase sets this to Autorestore; the detailed overload sets
        /// Restore only while it is still NotSet.
        /// </summary>
        public BackUpRestoreAction Operation { get; set; }

        /// <summary>
        /// Shared completion flag: cleared by each percent event and before the automatic restore,
        /// set by Action_Complete, and polled by RestoreDataBase.
        /// </summary>
        public bool OperationFinished { get; set; }

        public UpdateSettings MyUpdateSettings
        {
            get
            {
                // If the XML has no UpdateSettings element, the value stays null and every later
                // read reloads the file.
                if (_MyUpdateSettings == null) LoadXML_Config();
                return _MyUpdateSettings;
            }
            set => SetProperty(ref _MyUpdateSettings, value);
        }


        public override Task Compare()
        {
            // Task.Factory.StartNew starts the work at once on the thread pool, unlike
            // UpdateTarget, whose task is returned unstarted.
            var taskFinal = Task.Factory.StartNew(() =>
            {
                base.Compare();
                // Opere
                LoadXML_ConfigAsync();
                // Siempre crea uno
                ChangesList.Add(new DbObjectToModify {ObjetoParent = null, Objeto = new Backup(), ObjectName = "Backup DB", MarkForUpgrade = true, TipoObjeto = DbObjectTypes.BackUp});

                // Actualice el estado del objetos por procesar
                SyncState.CantidadObjetosAnalizar = ChangesList.Count;
                // Both counts are equal, so the SyncState handler computes 100 (for example 1 / 1
                // * 100) and the comparison shows Terminado.
                SyncState.CantidadObjetosAnalizados = ChangesList.Count;

                // Actualiza estado
                SyncState.StopWorking(WorkType.Preparation);
            });
            return taskFinal;
        }

        public override Task UpdateTarget()
        {
            // A task built with new Task does not run until the caller calls Start on it.
            var taskFinal = new Task(() =>
            {
                base.UpdateTarget();
                // Respalde base de datos
                BackupDataBase(ConnectionObject);

                // Actualiza estado
                SyncState.StopWorking(WorkType.Working);
            });

            return taskFinal;
        }

        public void BackupDataBase(DbToolsConnectionObjects conn, string BackUpName = null)
        {
            // Writes to the target server's default BackupDirectory.
            BackupDataBase(conn, conn.TargetServer.BackupDirectory, BackUpName);
        }

        public void RestoreDatabase(Server server, string databaseName, string filePath, string destPath)
        {
            try
            {
                var dbServer = server;
                var restore = new Restore();

                //Si viene vacio la ruta destino, se deja la misma por defecto.
                if (destPath == null) destPath = dbServer.DefaultFile;

                //Consulto la base de datos, y en caso de existir cierro sus conexiones, esto para evitar errores de integridad
                var db = dbServer.Databases[databaseName];
                if (db != null) dbServer.KillAllProcesses(databaseName);

                //Asigno la ruta del archivo backup
                restore.Devices.AddDevice(filePath, DeviceType.File);

                //Declaro un DataTable y la ruta del mdf y el log
                var dt = restore.ReadFileList(dbServer);

                // Example: databaseName Ventas and destPath D:\Data give D:\Data\Ventas.mdf and
                // D:\Data\Ventas_log.ldf.
                var newMdfPath = destPath + "\\" + databaseName + ".mdf";
                var newLogPath = destPath + "\\" + databaseName + "_log.ldf";

                //Genero los nuevos Path de archivos fisicos
                restore.RelocateFiles.Add(new RelocateFile(dt.Rows[0].ItemArray[0].ToString(), newMdfPath));
                // The first column of row 0 of the backup's file list is taken as the data file
                // and that of row 1 as the log file, so the backup must list at least two files in
                // that order.
                restore.RelocateFiles.Add(new RelocateFile(dt.Rows[1].ItemArray[0].ToString(), newLogPath));

                // Pisa cualquier BD en el servidor
                restore.ReplaceDatabase = true;

                // Indica el nombre de la BD en el Servidor
                restore.Database = databaseName;

                // Deja la BD disponible al terminar
                restore.NoRecovery = false;

                // Reemplazar BD
                restore.ReplaceDatabase = true;

                //Ejecuto la restauración
                restore.SqlRestore(dbServer);
            }
            catch (SmoException smoex)
            {
                // Callers receive a new exception of the same type carrying the caught message and
                // inner exception; any other exception is rethrown as it is.
                throw new SmoException(smoex.Message, smoex.InnerException);
            }
            catch (IOException ioex)
            {
                throw new IOException(ioex.Message, ioex.InnerException);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void BackupDataBase(DbToolsConnectionObjects conn, string destinationPath, string BackUpName = null)
        {
            var myServer = conn.TargetServer;
            // Backs up the target database on the target server. Without BackUpName, the file name
            // is the database name plus the current time with colons replaced by hyphens, since
            // Windows file names do not allow colons. The statement timeout is set on the server's
            // shared connection and stays in effect after this method returns.
            var myBackup = new Backup {Action = BackupActionType.Database, Database = conn.TargetDb.Name};

            // Añada extensión
            if (BackUpName == null)
                destinationPath = Path.Combine(destinationPath,
                    conn.TargetDb.Name + "_" + DateTime.Now.ToAnsiPlain().Replace(":", "-") + ".bak");
            else
                destinationPath = Path.Combine(destinationPath, BackUpName + ".bak");

            //Timeout infinito
            conn.TargetServer.ConnectionContext.StatementTimeout = 65534;

            myBackup.Devices.Add(new BackupDeviceItem(destinationPath, DeviceType.File));
            // Initialize overwrites existing backup sets in the file, Checksum verifies pages
            // while writing, and Incremental false makes a full backup.
            myBackup.Initialize = true;
            myBackup.Checksum = true;
            myBackup.ContinueAfterError = true;
            myBackup.Incremental = false;
            myBackup.LogTruncation = BackupTruncateLogType.Truncate;
            // These handlers feed SyncState.ProgresoActualizar and OperationFinished, so backup
            // progress appears on the update bar; SqlBackup blocks until the backup ends.
            myBackup.PercentComplete += Action_PercentComplete;
            myBackup.Complete += Action_Complete;
            myBackup.SqlBackup(myServer);
        }

        public async Task RestoreDataBase(DbToolsConnectionObjects conn, string BackupFilePath,
            string destinationDatabaseName, string DatabaseFolder, string DatabaseFileName, string DatabaseLogFileName)
        {
            if (Operation == BackUpRestoreAction.NotSet) Operation = BackUpRestoreAction.Restore;

            var myServer = conn.SourceServer;
            // Restores onto the source server, not the target.
            var myRestore = new Restore {Database = destinationDatabaseName, Action = RestoreActionType.Files};

            //Consulto la base de datos, y en caso de existir cierro sus conexiones, esto para evitar errores de integridad
            var currentDb = myServer.Databases[destinationDatabaseName];
            if (currentDb != null) myServer.KillAllProcesses(destinationDatabaseName);

            myRestore.Devices.AddDevice(BackupFilePath, DeviceType.File);

            // The files go into DatabaseFolder, named after destinationDatabaseName with .mdf or
            // _log.ldf; the logical names passed in must match those stored in the backup.
            var DataFileLocation = DatabaseFolder + "\\" + destinationDatabaseName + ".mdf";
            var LogFileLocation = DatabaseFolder + "\\" + destinationDatabaseName + "_log.ldf";

            myRestore.RelocateFiles.Add(new RelocateFile(DatabaseFileName, DataFileLocation));
            myRestore.RelocateFiles.Add(new RelocateFile(DatabaseLogFileName, LogFileLocation));
            myRestore.ReplaceDatabase = true;

            // Raises PercentComplete every 10 percent, so the progress bar moves in steps such as
            // 10, 20 and 30.
            myRestore.PercentCompleteNotification = 10;
            myRestore.PercentComplete += Action_PercentComplete;
            myRestore.Complete += Action_Complete;
            // SqlRestoreAsync returns once the restore has started, so the awaited task ends early
            // and completion is detected through OperationFinished.
            await Task.Factory.StartNew(() => { myRestore.SqlRestoreAsync(myServer); });

            // Polls on the current thread until Action_Complete sets the flag; if
            // OperationFinished is already true here, there is no wait, which is why the caller
            // clears it first.
            while (!OperationFinished)
            {
            }

            currentDb = myServer.Databases[destinationDatabaseName];
            // The database is looked up again so SetOnline acts on the restored database.
            currentDb.SetOnline();
        }

        public async Task RestoreDataBase(DbToolsConnectionObjects conn)
        {
            // Set before calling the detailed overload so it keeps Autorestore instead of
            // switching to Restore.
            Operation = BackUpRestoreAction.Autorestore;
            // Obtenga configuracion
            LoadXML_ConfigAsync();

            // Remueva .bak y descomprima
            var BackUpPath = DbToolsAuxFuncs.FullrelativePath(DbToolsAuxFuncs.AssemblyDirectory(),
                MyUpdateSettings.BackUpDir + MyUpdateSettings.UpdateDbName + ".bak");

            // Verifique si hay que descromprimir
            var ZipPath = BackUpPath.Replace(".bak", ".zip");
            // With a zip the old .bak is deleted first, so the restored file is the one just taken
            // from the zip; with no zip the .bak is restored as it is, and with neither the method
            // returns without restoring.
            if (File.Exists(ZipPath))
            {
                // Eleminar anterior
                if (File.Exists(BackUpPath)) File.Delete(BackUpPath);
                // Descromprima en misma carpeta
                ZipFile.ExtractToDirectory(ZipPath, Path.GetDirectoryName(ZipPath));
            }

            // Verifique que backmup file existe
            if (!File.Exists(BackUpPath)) return;

            var DbName = MyUpdateSettings.UpdateDbName;
            // The restored data and log files go into the same folder as the backup file.
            var DbFolder = Path.GetDirectoryName(BackUpPath);
            var DbLogicalFileName = MyUpdateSettings.LogicalDbFileName;
            var LogLogicalFileName = MyUpdateSettings.LogicalLogFileName;
            // Cleared before the restore because the detailed overload waits for Action_Complete
            // to set it true.
            OperationFinished = false;
            await RestoreDataBase(conn, BackUpPath, DbName, DbFolder, DbLogicalFileName, LogLogicalFileName);
            // FirstOrDefault leaves SourceDb null if no database with that name is found.
            // TargetServer then becomes the same server, so later stages work on the server
            // holding the restored copy.
            conn.SourceDb = conn.SourceServer.Databases.Cast<Database>().Where(x => x.Name == DbName).FirstOrDefault();
            // igual a source
            conn.TargetServer = conn.SourceServer;
        }

        /// <summary>
        /// Shared by backup and restore; setting ProgresoActualizar to 100 makes SyncState mark the
        /// update phase Terminado.
        /// </summary>
        public void Action_Complete(object sender, ServerMessageEventArgs e)
        {
            OperationFinished = true;
            SyncState.ProgresoActualizar = 100;
            Log.AddMessage(StageName + "... Finalizado", StageName);
        }

        public void Action_PercentComplete(object sender, PercentCompleteEventArgs e)
        {
            OperationFinished = false;
            // Percentages arrive as whole numbers, so an event with 40 sets ProgresoActualizar to
            // 40.
            SyncState.ProgresoActualizar = e.Percent;
        }

        /// <summary>
        /// Runs LoadXML_Config directly on the calling thread and returns no task.
        /// </summary>
        public void LoadXML_ConfigAsync()
        {
            LoadXML_Config();
        }

        public void LoadXML_Config()
        {
            // The file path is resolved against the application base directory, not the working
            // directory.
            var xmlDocument =
                XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DbToolsCompare_Scripts.xml"));

            MyUpdateSettings = (from s in xmlDocument.Root.Elements("UpdateSettings")
                select new UpdateSettings
                {
                    // Only the first UpdateSettings element under the root is used, and the
                    // explicit string cast gives null for any missing child element.
                    UpdateDbName = (string) s.Element("UpdateDbName"),
                    Target = (string) s.Element("Target"),
                    TableName = (string) s.Element("TableName"),
                    ColumnName = (string) s.Element("ColumnName"),
                    LogicalDbFileName = (string) s.Element("LogicalDbFileName"),
                    LogicalLogFileName = (string) s.Element("LogicalLogFileName"),
                    BackUpDir = (string) s.Element("BackUpDir"),
                    UpdatesDir = (string) s.Element("UpdatesDir")
                }).FirstOrDefault();
        }
    }

    /// <summary>
    /// Plain holder for the values read by LoadXML_Config, one property per child element of the
    /// same name.
    /// </summary>
    public class UpdateSettings
    {
        public string UpdateDbName { get; set; }

        public string Target { get; set; }
        public string TableName { get; set; }

        public string ColumnName { get; set; }

        public string LogicalDbFileName { get; set; }

        public string LogicalLogFileName { get; set; }

        public string BackUpDir { get; set; }

        public string UpdatesDir { get; set; }
    }
}
