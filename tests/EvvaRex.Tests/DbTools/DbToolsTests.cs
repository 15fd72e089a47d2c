/*
 * Exercises the database update stages and script helpers without a SQL Server. Every test gets a
 * new instance, which reads the shipped XML lists beside the program when it is built and writes
 * them back in Dispose. In between, a test may overwrite a list with its own. The compare tests
 * start the stage's Compare task, wait for it, and then inspect the queued changes and the
 * progress state. The column and data script helpers are checked against SMO objects tied to an
 * offline server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvvaRex.DbTools;
using EvvaRex.Modelos.Shared.Base;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Xunit;

namespace EvvaRex.Tests.DbTools
{
    // The stages read their XML lists from the program's folder; each test writes its own and the
    // shipped ones are put back afterwards. No SQL Server: SMO objects are built offline.
    public class DbToolsTests : IDisposable
    {
        /// <summary>
        /// Index 0 is the scripts list and index 1 is the data tables list; the tests address them
        /// by these positions.
        /// </summary>
        private static readonly string[] Lists = { "DbToolsCompare_Scripts.xml", "DbToolsCompareData_Tables.xml" };
        /// <summary>
        /// The list files are read when the instance is created, so if either file is missing
        /// beside the program every test fails before it starts.
        /// </summary>
        private readonly Dictionary<string, string> shipped = Lists.ToDictionary(f => f, f => File.ReadAllText(Path.Combine(AppContext.BaseDirectory, f)));

        public void Dispose()
        {
            // This runs after each test, so a list that a test overwrote never carries over into
            // the next test.
            foreach (var f in shipped) File.WriteAllText(Path.Combine(AppContext.BaseDirectory, f.Key), f.Value);
        }

        private static void WriteList(string file, string xml) => File.WriteAllText(Path.Combine(AppContext.BaseDirectory, file), xml);

        private static Table OfflineTable(string name)
        {
            // The server version, engine type, edition and collation are given by hand, so SMO
            // objects can be built and scripted with no live connection.
            var cx = new ServerConnection { ServerVersion = new ServerVersion(15, 0, 2000), DatabaseEngineType = DatabaseEngineType.Standalone,
                                            DatabaseEngineEdition = DatabaseEngineEdition.Enterprise, Collation = "SQL_Latin1_General_CP1_CI_AS" };
            // The table sits in a database named Destino. The expected scripts show it in the dbo
            // schema.
            return new Table(new Database(new Server(cx), "Destino"), name);
        }

        [Fact]
        public void Compare_queues_the_backup_and_the_scripts_not_yet_run_each_in_its_stage()
        {
            // Three scripts. Previo has not run and is marked RunFirst, with target Arch, so it is
            // queued by the previous-scripts stage. Hecho has already run and is expected to be
            // skipped. Final has not run and is not RunFirst, so it is queued by the regular
            // scripts stage.
            WriteList(Lists[0], @"<Scripts>
  <Script><Name>Previo</Name><Value>EXEC a</Value><Target>Arch</Target><LastRunStatus>false</LastRunStatus><RunFirst>true</RunFirst></Script>
  <Script><Name>Hecho</Name><Value>EXEC b</Value><LastRunStatus>true</LastRunStatus><RunFirst>false</RunFirst></Script>
  <Script><Name>Final</Name><Value>EXEC c</Value><LastRunStatus>false</LastRunStatus><RunFirst>false</RunFirst></Script>
</Scripts>");
            var conn = new DbToolsConnectionObjects();
            var backup = new DbToolsStage_BackUpRestore(conn, null);
            var previos = new DbToolsStage_ScriptsPrevios(conn, null);
            var scripts = new DbToolsStage_Scripts(conn, null);
            var sync = new SyncDb { AutoSync = true };
            // The three stages are registered with the sync, and its ChangesList is expected to
            // gather the changes of all of them.
            sync.StagesPlan(new AsyncObservableCollection<ISyncStage> { backup, previos, scripts }, null);

            // Compare hands back a task that has not started, so it must be started before it is
            // waited on.
            var compare = sync.Compare();
            compare.Start();
            compare.Wait();

            // The names are sorted before the comparison, so the order in which the stages add
            // their changes does not matter. Hecho is absent because it has already run.
            Assert.Equal(new[] { "Backup DB", "Final", "Previo" }, sync.ChangesList.Select(x => x.ObjectName).OrderBy(x => x));
            Assert.Equal(DbObjectTypes.BackUp, backup.ChangesList.Single().TipoObjeto);
            // With its single backup change queued, the backup stage reports compare progress of
            // 100.
            Assert.Equal(100, backup.SyncState.ProgresoComparar);
            Assert.Equal("Arch", previos.ChangesList.Single().Target);
            Assert.Equal("EXEC c", scripts.ChangesList.Single().TargetScript);
            // With AutoSync on, every queued change is expected to be marked for the update.
            Assert.True(sync.ChangesList.All(x => x.MarkForUpgrade));
        }

        [Fact]
        public async System.Threading.Tasks.Task Restoring_the_reference_database_with_no_zip_keeps_the_bak_it_restores_from()
        {
            // The settings name the update database Referencia and the backup folder respaldo/, so
            // the restore looks for respaldo/Referencia.bak under the program's folder.
            WriteList(Lists[0], "<Scripts><UpdateSettings><UpdateDbName>Referencia</UpdateDbName><BackUpDir>respaldo/</BackUpDir></UpdateSettings></Scripts>");
            var bak = Path.Combine(AppContext.BaseDirectory, "respaldo", "Referencia.bak");
            Directory.CreateDirectory(Path.GetDirectoryName(bak));
            File.WriteAllText(bak, "copia");
            try
            {
                // No server here: the restore that follows fails, but the .bak must still be there.
                await Record.ExceptionAsync(() => new DbToolsStage_BackUpRestore(new DbToolsConnectionObjects(), null).RestoreDataBase(new DbToolsConnectionObjects()));

                Assert.True(File.Exists(bak));
            }
            finally { Directory.Delete(Path.GetDirectoryName(bak), true); }
        }

        [Fact]
        public void A_regular_script_keeps_its_target_database_for_the_update()
        {
            // A single regular script that names Arch as its target database.
            WriteList(Lists[0], @"<Scripts>
  <Script><Name>Final</Name><Value>EXEC c</Value><Target>Arch</Target><LastRunStatus>false</LastRunStatus><RunFirst>false</RunFirst></Script>
</Scripts>");
            var scripts = new DbToolsStage_Scripts(new DbToolsConnectionObjects(), null);

            var compare = scripts.Compare();
            compare.Start();
            compare.Wait();

            Assert.Equal("Arch", scripts.ChangesList.Single().Target);
        }

        [Fact]
        public void Data_tables_are_taken_in_update_order_and_one_that_cannot_be_read_is_an_error_change()
        {
            // Ciudades has update order 5 and Paises has order 1, so Paises must come first. Only
            // Paises excludes a column, Nombre.
            WriteList(Lists[1], @"<Tables>
  <Table><TableName>Ciudades</TableName><UpdateOrder>5</UpdateOrder><ForUpdate>true</ForUpdate><ForInsert>true</ForInsert><ForDelete>false</ForDelete><ExcludedColumns /></Table>
  <Table><TableName>Paises</TableName><UpdateOrder>1</UpdateOrder><ForUpdate>true</ForUpdate><ForInsert>true</ForInsert><ForDelete>false</ForDelete><ExcludedColumns><Column>Nombre</Column></ExcludedColumns></Table>
</Tables>");
            // No source database: every table fails to be read, and the loop goes on.
            var stage = new DbToolsStage_Data(new DbToolsConnectionObjects(), null);

            var compare = stage.Compare();
            compare.Start();
            compare.Wait();

            // Both tables are still compared in update order after the read failed.
            Assert.Equal(new[] { "Paises", "Ciudades" }, stage.TablesToCompare.Select(x => x.TableName));
            Assert.Equal("Nombre", stage.TablesToCompare[0].ExcludedColumns.Single().Column);
            Assert.Equal(new[] { "Paises", "Ciudades" }, stage.ChangesList.Select(x => x.ObjectName));
            // Each table that could not be read is expected to become a change in the Error state,
            // with its error kept, and both are counted as objects to update.
            Assert.All(stage.ChangesList, x => { Assert.Equal(DbEstadoTarea.Error, x.EstadoTarea); Assert.NotNull(x.UpdateError); });
            Assert.Equal(2, stage.SyncState.CantidadObjetosActualizar);
        }

        [Fact]
        public void A_new_column_is_added_with_its_size_nullability_identity_and_named_default()
        {
            var table = OfflineTable("Clientes");
            // DataType.Decimal takes the scale first and the precision second, so (2, 18) is
            // expected to script as decimal(18,2).
            var valor = new Column(table, "Valor", DataType.Decimal(2, 18)) { Nullable = true, Identity = false };
            // A maximum length of -1 is SMO's marker for max, which scripts as [nvarchar](max).
            var notas = new Column(table, "Notas", new DataType(SqlDataType.NVarCharMax) { MaximumLength = -1 }) { Nullable = false, Identity = false };
            // A named default constraint, expected to appear after the nullability as CONSTRAINT
            // DF_Notas DEFAULT ('').
            notas.AddDefaultConstraint("DF_Notas").Text = "('')";
            var id = new Column(table, "Id", DataType.Int) { Nullable = false, Identity = true, IdentitySeed = 1, IdentityIncrement = 1 };

            // The expected texts keep their exact trailing spaces, and both the extension form and
            // the static ColumnHelper form of AddColumnScript are checked.
            Assert.Equal("ALTER TABLE dbo.Clientes ADD Valor decimal(18,2) NULL  ", valor.AddColumnScript().Cast<string>().Single());
            Assert.Equal("ALTER TABLE dbo.Clientes ADD Notas [nvarchar](max) NOT NULL  CONSTRAINT DF_Notas DEFAULT ('')", ColumnHelper.AddColumnScript(notas)[0]);
            Assert.Equal("ALTER TABLE dbo.Clientes ADD Id int NOT NULL IDENTITY(1,1) ", id.AddColumnScript()[0]);
        }

        [Fact]
        public void Data_update_sets_every_column_but_the_excluded_and_joins_on_the_keys()
        {
            var table = OfflineTable("Paises");
            // Four columns with names only: Id and Linea serve as keys, Nombre and Codigo as data.
            var cols = new[] { "Id", "Linea", "Nombre", "Codigo" }.Select(n => new Column(table, n)).ToList();

            // The columns passed are Nombre and Codigo. Excluding Linea, which is not among them,
            // leaves both set, joined with " , ".
            Assert.Equal("Paises.Nombre = source.Nombre , Paises.Codigo = source.Codigo",
                DataHelper.ScriptColumnsUpdate(cols.Skip(2).ToList(), "Paises", "source", new List<ExcludedColumn> { new ExcludedColumn { Column = "Linea" } }));
            // Excluding Nombre leaves only Codigo in the SET list.
            Assert.Equal("Paises.Codigo = source.Codigo",
                DataHelper.ScriptColumnsUpdate(cols.Skip(2).ToList(), "Paises", "source", new List<ExcludedColumn> { new ExcludedColumn { Column = "Nombre" } }));
            // The key columns Id and Linea are matched source against target and joined with " and
            // ".
            Assert.Equal("source.Id = target.Id and source.Linea = target.Linea", DataHelper.ScriptColumnsCompare(cols.Take(2).ToList(), "source", "target"));
        }

        [Fact]
        public void Incomplete_connection_data_is_reported_and_no_server_is_tried()
        {
            var sync = new SyncDb();

            // A null source password counts as incomplete, so Conectar reports an inconsistency
            // and the connection object holds no source server.
            Assert.True(sync.Conectar("srv", "sa", null, "Origen", "srv", "sa", "clave", "Destino").TieneInconsistencias);
            var conn = sync.GetConnectionObject();
            Assert.True(conn.EstadoValidar.TieneInconsistencias);
            Assert.Null(conn.SourceServer);
            // An empty password is complete: it means Windows authentication.
            Assert.False(sync.Conectar("srv", "sa", "", "Origen", "Destino").TieneInconsistencias);
        }

        [Fact]
        public void Progress_is_the_share_done_and_a_reset_clears_only_the_chosen_phase()
        {
            // Progress is done over total, as a percentage: 3 of 8 is 37.5, and 5 of 20 is 25.
            var state = new DbToolsEstadoSincronizacion { CantidadObjetosAnalizar = 8, CantidadObjetosActualizar = 20 };
            state.CantidadObjetosAnalizados = 3;
            state.CantidadObjetosActualizados = 5;
            Assert.Equal(37.5m, state.ProgresoComparar);
            Assert.Equal(25m, state.ProgresoActualizar);

            // A compare reset zeroes the compare counts, while the update progress stays at 25.
            state.ResetState(ResetStateType.Compare);
            Assert.Equal(0, state.ProgresoComparar);
            Assert.Equal(0, state.CantidadObjetosAnalizar);
            Assert.Equal(25m, state.ProgresoActualizar);

            // Once the updated count reaches the total of 20, the current update object is
            // reported under the name Terminado.
            state.CantidadObjetosActualizados = 20;
            Assert.Equal("Terminado", state.ObjetoActualActualizar.ObjectName);
        }
    }
}
