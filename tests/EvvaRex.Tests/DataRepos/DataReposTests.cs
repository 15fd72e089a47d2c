/*
 * Defines a fake connection that logs each command's SQL and parameters and answers with prepared
 * tables, then uses it to test repository queries, tag checks, document rules and JSON output. A
 * test queues tables with Answer, calls a repository with the connection's Context, and inspects
 * Log or Last. Each executed command takes the next queued table, so the number and order of
 * Answer calls must match the queries the method runs. The static constructor reroutes the shared
 * context-cloning delegates so that clones made inside repository code stay on the same recording
 * connection.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Microsoft.Data.SqlClient;
using Newtonsoft.Json;
using Xunit;

namespace EvvaRex.Tests.DataRepos
{
    /// <summary>
    /// Stands in for the database: keeps every statement with its parameters and answers each with the
    /// next prepared table (an empty one when none is left).
    /// </summary>
    sealed class RecordingConnection : DbConnection
    {
        /// <summary>
        /// Runs once, before the type is first used, and wraps whatever delegates are in place at
        /// that moment. Contexts over any other connection still go through the captured originals.
        /// Without this, a repository that clones its context would leave the recording connection
        /// and its log.
        /// </summary>
        static RecordingConnection()
        {
            // Contexts over this connection clone onto it; every other context keeps the program's cloning.
            var clone = Cx.Clone;
            var orDefault = Cx.CloneOrDefault;
            Cx.Clone = c => c?.Cx is RecordingConnection r ? new DapperContext(r) : clone(c);
            Cx.CloneOrDefault = c => c?.Cx is RecordingConnection r ? new DapperContext(r) : orDefault(c);
        }

        /// <summary>
        /// Every executed command in execution order. Parameter names are stored without the
        /// leading '@', so tests index them as plain names.
        /// </summary>
        public readonly List<(string Sql, Dictionary<string, object> Parms)> Log = new();
        /// <summary>
        /// Tables are handed out first in, first out: each command takes the next one, whatever its
        /// SQL.
        /// </summary>
        readonly Queue<DataTable> results = new();
        /// <summary>
        /// Reflects the last Open or Close call; it starts as Closed, the enum's default value.
        /// </summary>
        ConnectionState state;

        /// <summary>
        /// Each read builds a new DapperContext, and all of them share this connection's log and
        /// queue.
        /// </summary>
        public DapperContext Context => new DapperContext(this);
        /// <summary>
        /// Throws InvalidOperationException when no command has run yet, because Last() on an empty
        /// list throws.
        /// </summary>
        public (string Sql, Dictionary<string, object> Parms) Last => Log.Last();

        /// <summary>
        /// Queues a one-column table with one row per value and returns this so calls can be
        /// chained. The column type comes from the first value. For example,
        /// Answer("IntIdMovimientoInv", 3, 8) gives an int column with rows 3 and 8. With no
        /// values, the column is a string column with no rows.
        /// </summary>
        public RecordingConnection Answer(string column, params object[] rows)
        {
            var t = new DataTable();
            t.Columns.Add(column, rows.Length > 0 ? rows[0].GetType() : typeof(string));
            foreach (var r in rows) t.Rows.Add(r);
            results.Enqueue(t);
            return this;
        }

        internal DataTable Next(DbCommand cmd)
        {
            // Logging happens before answering, so a command is recorded even when the queue is
            // empty. A duplicate parameter name would make ToDictionary throw.
            Log.Add((cmd.CommandText, cmd.Parameters.Cast<DbParameter>().ToDictionary(p => p.ParameterName.TrimStart('@'), p => p.Value)));
            // Once the queue runs out, every further command gets a table with no rows and no
            // columns.
            return results.Count > 0 ? results.Dequeue() : new DataTable();
        }

        public override string ConnectionString { get; set; } = "";
        public override string Database => "";
        public override string DataSource => "";
        public override string ServerVersion => "";
        public override ConnectionState State => state;
        public override void ChangeDatabase(string databaseName) { }
        public override void Open() => state = ConnectionState.Open;
        public override void Close() => state = ConnectionState.Closed;
        /// <summary>
        /// Any code path that begins a transaction fails here with NotSupportedException.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new System.NotSupportedException();
        /// <summary>
        /// Every command created here reports back to this connection's Next.
        /// </summary>
        protected override DbCommand CreateDbCommand() => new RecordingCommand(this);

        sealed class RecordingCommand : DbCommand
        {
            readonly RecordingConnection cx;
            /// <summary>
            /// A SqlClient command kept only for its parameter collection and parameter factory, so
            /// parameters added to this command are stored and listed like ordinary SqlClient
            /// parameters.
            /// </summary>
            readonly SqlCommand holder = new SqlCommand();
            public RecordingCommand(RecordingConnection cx) => this.cx = cx;
            public override string CommandText { get; set; }
            public override int CommandTimeout { get; set; }
            public override CommandType CommandType { get; set; }
            public override bool DesignTimeVisible { get; set; }
            public override UpdateRowSource UpdatedRowSource { get; set; }
            /// <summary>
            /// The setter ignores assignment, so the command stays bound to the recording
            /// connection.
            /// </summary>
            protected override DbConnection DbConnection { get => cx; set { } }
            protected override DbParameterCollection DbParameterCollection => holder.Parameters;
            protected override DbTransaction DbTransaction { get; set; }
            public override void Cancel() { }
            public override void Prepare() { }
            protected override DbParameter CreateDbParameter() => holder.CreateParameter();
            /// <summary>
            /// Readers and scalars each consume one queued table; the reader returns the whole
            /// table.
            /// </summary>
            protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => cx.Next(this).CreateDataReader();
            /// <summary>
            /// Consumes and logs a table but reports 0 affected rows.
            /// </summary>
            public override int ExecuteNonQuery() { cx.Next(this); return 0; }
            /// <summary>
            /// Returns the first cell of the first row, or null when the table has no rows.
            /// </summary>
            public override object ExecuteScalar() { var t = cx.Next(this); return t.Rows.Count > 0 ? t.Rows[0][0] : null; }
        }
    }

    public class TagExtensionsTests
    {
        /// <summary>
        /// Unit 5 is the entity under test; its id is sent as the string "5" in the tag query.
        /// </summary>
        static Merlin_UnidadesDeMedida Unidad() => new Merlin_UnidadesDeMedida { IntIdUM = 5, StrDescripcion = "Kilo" };

        [Fact]
        public async Task Asking_whether_an_entity_carries_a_tag_filters_by_tag_entity_and_entity_type()
        {
            // Only one answer is queued. The first call finds a row; the second gets the empty
            // fallback table and so reports the tag as missing.
            var db = new RecordingConnection().Answer("IdTag", (int)EvvaRexTags.LIBRE);

            Assert.True(await Unidad().IsTaggedAsync(EvvaRexTags.LIBRE, db.Context));
            Assert.False(await Unidad().IsTaggedAsync(EvvaRexTags.LIBRE, db.Context));

            Assert.Contains("FROM EvvaRex_Tags_EntidadesEtiquetadas", db.Last.Sql);
            Assert.Contains("WHERE IdTag = @IdTag and IdEntidad = @IdEntidad and IdTipoEntidad = @IdTipoEntidad", db.Last.Sql);
            // The entity id goes as a string, while the tag and the entity type go as ints.
            Assert.Equal(new object[] { (int)EvvaRexTags.LIBRE, "5", 7 }, new[] { db.Last.Parms["IdTag"], db.Last.Parms["IdEntidad"], db.Last.Parms["IdTipoEntidad"] });
        }

        [Fact]
        public async Task The_tag_count_of_each_group_must_meet_its_multiplicity()
        {
            // Units carry group 23, which expects exactly one tag ("=" 1).
            int error = Errors.ETIQUETAS_CantidadEsperadaDeEtiquetasNoEsValida.ErrorCode;
            // One answer per validation call: two codes, then one code, then two codes again.
            var db = new RecordingConnection().Answer("Codigo", "94", "KGM").Answer("Codigo", "KGM").Answer("Codigo", "94", "KGM");

            var dos = await Unidad().ValidarEtiquetas(db.Context);
            var una = await Unidad().ValidarEtiquetas(db.Context);
            // Forcing the "+" multiplicity lets two tags pass where the group's own rule rejected
            // them.
            var dosConMas = await Unidad().ValidarEtiquetas(db.Context, forceMultiplicity: "+");

            Assert.Contains(dos.ListaInconsistencias, x => x.ErrorCode == error);
            Assert.DoesNotContain(una.ListaInconsistencias, x => x.ErrorCode == error);
            Assert.DoesNotContain(dosConMas.ListaInconsistencias, x => x.ErrorCode == error);
            // The group id reaches the query as an int parameter.
            Assert.Equal(23, db.Last.Parms["IdGrupoTag"]);
        }
    }

    public class DocumentsRepositoryTests
    {
        [Fact]
        public void The_origin_of_a_module_follows_its_movement_table()
        {
            // Four answers for four calls; each DeterminarOrigen call runs one query. The asserts
            // below map Nov, Ped and Mov to their origins, and an unrecognised value gives
            // SinEstablecer.
            var db = new RecordingConnection().Answer("DocMgr_TablaMovimiento", "Nov").Answer("DocMgr_TablaMovimiento", "Ped")
                .Answer("DocMgr_TablaMovimiento", "Mov").Answer("DocMgr_TablaMovimiento", "Xyz");

            Assert.Equal(OrigenDelMovimiento.Novedades, DocumentsRepository.DeterminarOrigen(Modules.Ventas, db.Context));
            Assert.Equal(OrigenDelMovimiento.Pedidos, DocumentsRepository.DeterminarOrigen(Modules.Ventas, db.Context));
            Assert.Equal(OrigenDelMovimiento.ComprasVentas, DocumentsRepository.DeterminarOrigen(Modules.Ventas, db.Context));
            // The last call uses a different module, so the single parameter of the last query is
            // that module, sent as an int.
            Assert.Equal(OrigenDelMovimiento.SinEstablecer, DocumentsRepository.DeterminarOrigen(Modules.PedidoDeVenta, db.Context));

            Assert.Contains("DocMgr_TablaMovimiento", db.Last.Sql);
            Assert.Contains("from Merlin_Modulos", db.Last.Sql);
            Assert.Equal(22, db.Last.Parms.Values.Single());
        }

        [Fact]
        public void A_document_id_is_reduced_to_its_prefix_and_number()
        {
            // The 25-character input reduces to the prefix FV followed by 1234 left-padded to
            // eight digits.
            Assert.Equal("FV00001234", DocumentsRepository.ReducirIdDocumento("001FV000" + new string('0', 10) + "0001234"));
        }

        [Fact]
        public async Task A_document_type_in_use_is_not_deleted_and_a_free_one_is()
        {
            // A count of 2 documents using type 9 blocks the delete, and no delete statement is
            // sent.
            var db = new RecordingConnection().Answer("CantidadDocumentos", 2m);
            var usado = await DocumentsRepository.EliminarTipoDocumentoAsync(9, false, db.Context);

            Assert.True(usado.TieneInconsistencias);
            Assert.DoesNotContain(db.Log, x => x.Sql.StartsWith("delete"));

            // Earlier answers are already consumed, so this zero count is what the second call
            // reads.
            db.Answer("CantidadDocumentos", 0m);
            var libre = await DocumentsRepository.EliminarTipoDocumentoAsync(9, false, db.Context);

            Assert.False(libre.TieneInconsistencias);
            Assert.StartsWith("delete from Merlin_TiposDocumentos", db.Last.Sql);
            // The id is sent as an int parameter, not inlined in the SQL.
            Assert.Equal(9, db.Last.Parms["IntIdDocumento"]);
        }
    }

    public class RepositoriesTests
    {
        [Fact]
        public async Task Movement_types_of_a_direction_are_read_by_their_direction_code()
        {
            // Rows 3 and 8 come back as the list, in row order.
            var db = new RecordingConnection().Answer("IntIdMovimientoInv", 3, 8);

            Assert.Equal(new List<int> { 3, 8 }, await InventariosRepository.GetMerlin_INV_TipoMovimientoByIdAsync(TipoMovimientoInventario.Salida, db.Context));
            Assert.Contains("from Merlin_INV_TipoMovimiento", db.Last.Sql);
            // The direction is sent as its one-letter code: Salida goes as "O".
            Assert.Equal("O", db.Last.Parms.Values.Single());
        }

        [Fact]
        public async Task A_new_contract_number_follows_the_highest_one()
        {
            // One answer only. The first call reads a maximum of 41 and returns 42; the second
            // finds no row and starts at 1.
            var db = new RecordingConnection().Answer("Max", 41m);

            Assert.Equal(42m, await TercerosRepository.GetNewContratNumberAsync(db.Context));
            Assert.Equal(1m, await TercerosRepository.GetNewContratNumberAsync(db.Context));
            Assert.Contains("NumContratoNumero", db.Last.Sql);
        }

        [Fact]
        public async Task Cycle_invoices_of_a_sector_are_the_current_ones_unless_overdue_ones_are_included()
        {
            var db = new RecordingConnection();

            // Without overdue invoices the query stays on the current cycle and sends only the
            // cycle key and the sector, both as decimals. The dictionary comparison proves no
            // other parameter is sent.
            await ESPRepository.GetConfirmacionFacturaClicloBySectorAsync(202401, 4, false, 0, db.Context);
            Assert.Contains("BitCicloActual = 1", db.Last.Sql);
            Assert.Equal(new Dictionary<string, object> { ["NumClaveCiclo"] = 202401m, ["NumIdSector"] = 4m }, db.Last.Parms);

            // With overdue invoices included, the current-cycle filter is dropped and every cycle
            // from 202310 on is read.
            await ESPRepository.GetConfirmacionFacturaClicloBySectorAsync(202401, 4, true, 202310, db.Context);
            Assert.DoesNotContain("BitCicloActual", db.Last.Sql);
            Assert.Contains("NumIdCicloGenera >= @NumIdCicloGenera", db.Last.Sql);
            Assert.Equal(202310m, db.Last.Parms["NumIdCicloGenera"]);
        }

        [Fact]
        public async Task A_batch_code_is_looked_up_for_any_provider_or_for_the_given_one()
        {
            var db = new RecordingConnection();

            // With provider 0, only the batch code is sent and no provider filter is added.
            await LotesInventariosRepository.GetEvvaRex_inv_MaestroLotesByCodeAsync("L-7", 0, db.Context);
            Assert.Equal(new object[] { "L-7" }, db.Last.Parms.Values);
            Assert.DoesNotContain("Tercero", db.Last.Sql);

            await LotesInventariosRepository.GetEvvaRex_inv_MaestroLotesByCodeAsync("L-7", 31, db.Context);
            // A non-zero provider adds a second numbered parameter, sent as 31m.
            Assert.Contains("(CodigoLote=@T0) and (Tercero=@T1)", db.Last.Sql);
            Assert.Equal(new object[] { "L-7", 31m }, db.Last.Parms.Values);
        }
    }

    public class CarteraTests
    {
        [Fact]
        public async Task The_balance_report_reads_the_view_of_its_mode_for_the_given_headings()
        {
            var db = new RecordingConnection();
            // The casts give heading values 1 and 4, which the query writes inline as "in (1,4)"
            // rather than as parameters.
            var rubros = new[] { (RubroCartera)1, (RubroCartera)4 };

            // By-NIT mode reads the per-NIT summary view and filters by the NIT string.
            await CarteraRepository.GetAccountReportByPersonAsync(7, "900123", rubros, ModoConsultaSaldosTesoreria.PorNit, db.Context);
            Assert.StartsWith("select * from EvvaRex_vw_SaldosCarteraVencimiento_ResumenXNit where RubroCartera in (1,4)  and StrNitUsuario = @StrNitUsuario", db.Last.Sql);

            // By-third-party mode reads the per-third-party view and filters by the id, sent as
            // 7m; a null NIT is accepted here.
            await CarteraRepository.GetAccountReportByPersonAsync(7, null, rubros, ModoConsultaSaldosTesoreria.PorTercero, db.Context);
            Assert.Contains("_ResumenXTercero where RubroCartera in (1,4)  and NumIdTercero = @NumIdTercero", db.Last.Sql);
            Assert.Equal(7m, db.Last.Parms["NumIdTercero"]);
        }

        [Fact]
        public void Settling_advances_turns_a_causation_document_into_a_payment()
        {
            // A causation document with LegalizarAnticipo set reads back as Abono; with the flag
            // cleared, the mode stays as assigned.
            var causacion = new DocumentoRelacionado { ModoCartera = ModoAplicarDocACartera.DocumentoFuenteCausacion, LegalizarAnticipo = true };
            var sinLegalizar = new DocumentoRelacionado { ModoCartera = ModoAplicarDocACartera.DocumentoFuenteCausacion, LegalizarAnticipo = false };

            Assert.Equal(ModoAplicarDocACartera.Abono, causacion.ModoCartera);
            Assert.Equal(ModoAplicarDocACartera.DocumentoFuenteCausacion, sinLegalizar.ModoCartera);
        }
    }

    public class JsonContractTests
    {
        [Fact]
        public void Serialised_models_leave_out_the_base_model_state_and_by_default_the_validation()
        {
            var contrato = new ContratosInfoEstado { NumIdContrato = 12, StrDireccion = "Cl 1" };

            // The default resolver leaves out both the base model state (IsSelected, MyGuid) and
            // the validation state.
            var json = JsonConvert.SerializeObject(contrato, new JsonSerializerSettings { ContractResolver = new IgnoreBaseModelJsonContract() });
            // FromBaseModel keeps EstadoValidar in the output, but no ListaInconsistencias key
            // appears.
            var conValidacion = JsonConvert.SerializeObject(contrato, new JsonSerializerSettings { ContractResolver = new IgnoreBaseModelJsonContract(IgnoreBaseModelOptions.FromBaseModel) });

            // The value assigned as 12 is written as 12.0, so the property is not an integer type.
            Assert.Contains("\"NumIdContrato\":12.0", json);
            Assert.DoesNotContain("\"IsSelected\"", json);
            Assert.DoesNotContain("\"MyGuid\"", json);
            Assert.DoesNotContain("\"EstadoValidar\"", json);
            Assert.Contains("\"EstadoValidar\"", conValidacion);
            Assert.DoesNotContain("\"ListaInconsistencias\"", conValidacion);
        }
    }
}
