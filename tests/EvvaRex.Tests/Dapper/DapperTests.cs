/*
 * Tests the EvvaRex.Tools.Dapper layer in four groups: the SQL text and parameters the fluent
 * query builder produces, entity statements run against an in-memory SQLite table, rule-based
 * validation through VldFuncs, and connection contexts built by Cx. The builder tests only call
 * BuildQuery and never touch a database. The statement tests share Bodegas, which creates a
 * two-row Merlin_INV_Bodegas table and registers its composite key in the static
 * DapperModel._PrimaryKeys list that Update and UpdateCommand rely on. The validation tests use
 * Rules, two checks listed out of order so that their order numbers, not their list positions,
 * decide the run order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Microsoft.Data.Sqlite;
using Xunit;

namespace EvvaRex.Tests.Dapper
{
    public class QueryBuilderTests
    {
        /// <summary>
        /// CommandParameters is read as a name-to-value dictionary so that tests can check
        /// parameter names, and values in the order they were added.
        /// </summary>
        static IDictionary<string, object> Parms(ExecParms e) => (IDictionary<string, object>)e.CommandParameters;

        [Fact]
        public void Select_where_order_by_gives_parameterised_sql()
        {
            int empresa = 3;
            var built = new DapperContext().Select<Merlin_INV_Bodegas>()
                .Where(x => x.IntIdEmpresa == empresa && x.StrNombreBodega != "X")
                .OrderBy(x => x.StrNombreBodega).BuildQuery();

            // The captured local empresa and the literal 'X' both become parameters, numbered T0
            // and T1 in the order they appear. The whitespace and newlines are asserted exactly,
            // so any change to the builder's formatting breaks this test.
            Assert.Equal("select * \n  from Merlin_INV_Bodegas   \nwhere (IntIdEmpresa=@T0) and (StrNombreBodega!=@T1)  \nORDER BY StrNombreBodega ASC  ", built.Command);
            Assert.Equal(new object[] { 3, "X" }, Parms(built).Values.ToArray());
        }

        [Fact]
        public void Contains_takes_a_local_value_and_grouped_conditions_keep_their_keyword_and_parentheses()
        {
            string nombre = "Nor";
            var built = new DapperContext().Select<Merlin_INV_Bodegas>().Where(x => x.StrNombreBodega.Contains(nombre)).BuildQuery();
            // Contains becomes like, and the % wrapping goes into the parameter value rather than
            // the SQL text.
            Assert.Contains("StrNombreBodega like @T0", built.Command);
            Assert.Equal("%Nor%", Parms(built)["T0"]);

            built = new DapperContext().Select<Merlin_INV_Bodegas>()
                .Where(x => (x.IntIdEmpresa == 1 || x.IntIdEmpresa == 2) && (x.StrNombreBodega == "A" || x.StrNombreBodega == "B")).BuildQuery();
            // Each or-group keeps its own parentheses inside the and. Parameters are numbered left
            // to right across both groups, T0 to T3.
            Assert.Contains("where ((IntIdEmpresa=@T0) or (IntIdEmpresa=@T1)) and ((StrNombreBodega=@T2) or (StrNombreBodega=@T3))", built.Command);
        }

        [Fact]
        public void A_date_filter_sends_its_milliseconds_zero_padded()
        {
            var built = new DapperContext().Select<Merlin_INV_Bodegas>().Where(new DateTime(2024, 3, 5, 7, 8, 9, 5), "DatFecha", FilterType.GreatherThan).BuildQuery();
            // A date filter takes its parameter name from the field name rather than T0. The value
            // is sent as text in year-month-day hour:minute:second.millisecond form, so 5 ms
            // becomes .005.
            Assert.Equal("20240305 07:08:09.005", Parms(built)["DatFecha"]);
        }

        [Fact]
        public void Null_values_compare_with_is_null_and_send_no_parameter()
        {
            string nombre = null;
            var built = new DapperContext().Select<Merlin_INV_Bodegas>().Where(x => x.StrNombreBodega == nombre).BuildQuery();

            // Comparing to a null local writes 'is null' instead of binding a parameter.
            Assert.Contains("where (StrNombreBodega is null )", built.Command);
            Assert.Empty(Parms(built));
        }

        [Fact]
        public void Field_filters_take_the_prefixed_column_and_the_bare_parameter_and_zero_filters_nothing()
        {
            var built = new DapperContext().Select<Merlin_INV_Bodegas>()
                .Where("B1", "b.StrCodigoBodega").Filter(0, "IntIdBodega").BuildQuery();

            // The column keeps its table prefix, while the parameter is named after the part after
            // the dot. These field filters write an upper-case WHERE, unlike the expression
            // filters.
            Assert.Contains("WHERE ( b.StrCodigoBodega = @StrCodigoBodega )", built.Command);
            // Filter with 0 adds no condition and no parameter.
            Assert.DoesNotContain("@IntIdBodega", built.Command);
            Assert.Equal("B1", Parms(built)["StrCodigoBodega"]);
        }

        [Fact]
        public void Take_and_Select_read_one_column_of_the_first_rows_in_the_order_given_and_Or_widens_the_filter()
        {
            var built = new DapperContext().Select<Merlin_INV_Bodegas>()
                .Where("B1", "StrCodigoBodega").Or("Norte", "StrNombreBodega")
                .OrderByDescending(x => x.IntIdBodega).Take(1).Select(x => x.IntIdBodega).BuildQuery();

            // Take(1) adds top 1, and Select replaces * with the one column.
            Assert.StartsWith("select top 1 IntIdBodega \n  from Merlin_INV_Bodegas", built.Command);
            Assert.Contains("WHERE ( StrCodigoBodega = @StrCodigoBodega )     \nor ( StrNombreBodega = @StrNombreBodega )", built.Command);
            Assert.Contains("ORDER BY IntIdBodega DESC", built.Command);
            // Or appends its condition after the Where condition, and both values are bound in
            // call order.
            Assert.Equal(new object[] { "B1", "Norte" }, Parms(built).Values.ToArray());
        }
    }

    public class EntityStatementTests
    {
        static SqliteConnection Bodegas()
        {
            var cx = new SqliteConnection("Data Source=:memory:");
            cx.Open();
            cx.Execute("create table Merlin_INV_Bodegas (IntIdEmpresa int, IntIdBodega int, StrCodigoBodega text, StrNombreBodega text);" +
                       "insert into Merlin_INV_Bodegas values (1, 1, 'B1', 'Norte'), (1, 2, 'B2', 'Sur');");
            // DapperModel._PrimaryKeys is static and is also filled by another test class. The
            // lock and the check for an existing entry keep concurrent or repeated setups from
            // adding the composite key IntIdEmpresa plus IntIdBodega twice.
            lock (DapperModel._PrimaryKeys)
                if (!DapperModel._PrimaryKeys.Any(k => k.TableName == nameof(Merlin_INV_Bodegas)))
                    DapperModel._PrimaryKeys.AddRange(new[] { new DapperEntityProperty(nameof(Merlin_INV_Bodegas), "IntIdEmpresa"), new DapperEntityProperty(nameof(Merlin_INV_Bodegas), "IntIdBodega") });
            return cx;
        }

        [Fact]
        public void Update_writes_only_the_changed_fields_of_the_keyed_row()
        {
            using var cx = Bodegas();
            var bodega = new Merlin_INV_Bodegas { IntIdEmpresa = 1, IntIdBodega = 2, StrCodigoBodega = "ZZ", StrNombreBodega = "Centro" };

            // Only StrNombreBodega is listed, so row (1, 2) gets 'Centro' while its code stays
            // 'B2', even though the object holds 'ZZ'. Row (1, 1) is untouched.
            Assert.True(bodega.Update(new List<string> { nameof(Merlin_INV_Bodegas.StrNombreBodega) }, cx));

            Assert.Equal(new[] { "B1 Norte", "B2 Centro" }, cx.Query<string>("select StrCodigoBodega || ' ' || StrNombreBodega from Merlin_INV_Bodegas order by IntIdBodega"));
        }

        [Fact]
        public void Keys_and_names_outside_the_table_are_not_written()
        {
            using var cx = Bodegas();
            var cmd = EntityExtensions.UpdateCommand(cx, null, new DapperModel(), typeof(Merlin_INV_Bodegas), new[] { "IntIdBodega", "StrNombreBodega", "EstadoValidar" });

            // IntIdBodega is left out of the set list because it is a key, and EstadoValidar
            // because it is not a table column. Both key columns form the where clause.
            Assert.Equal("update Merlin_INV_Bodegas set StrNombreBodega = @StrNombreBodega where IntIdEmpresa = @IntIdEmpresa and IntIdBodega = @IntIdBodega", cmd);
            // When every listed name is a key, there is nothing to set and no command is produced.
            Assert.Null(EntityExtensions.UpdateCommand(cx, null, new DapperModel(), typeof(Merlin_INV_Bodegas), new[] { "IntIdBodega" }));
        }

        [Fact]
        public void A_table_without_a_known_key_is_refused()
        {
            using var cx = Bodegas();
            var medio = new Merlin_MediosPago { StrDescripcionMedioPago = "Efectivo" };

            // These tests register no key for Merlin_MediosPago, so Update refuses with
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => medio.Update(new List<string> { nameof(Merlin_MediosPago.StrDescripcionMedioPago) }, cx));
        }

        [Fact]
        public async Task Rows_read_pass_through_OnResult_before_they_are_handed_back()
        {
            using var context = new DapperContext(Bodegas());
            var bodegas = await context.Select<Merlin_INV_Bodegas>().OnResult(b => b.StrNombreBodega += "*").ToListAsync();

            // The query has no order, so the names are sorted before comparing. Each name carries
            // the suffix that OnResult added.
            Assert.Equal(new[] { "Norte*", "Sur*" }, bodegas.Select(b => b.StrNombreBodega).OrderBy(n => n));
        }

        [Fact]
        public async Task Rows_by_example_filter_on_the_values_set_and_bind_them_as_parameters()
        {
            var example = new Merlin_INV_Bodegas { IntIdEmpresa = 1, StrNombreBodega = "Sur" };
            // The second argument is a blank instance. Only the properties set on the example,
            // here IntIdEmpresa 1 and StrNombreBodega 'Sur', enter the where clause, so the unset
            // IntIdBodega filters nothing.
            var select = EntityExtensions.SelectByExampleCommand(example, new Merlin_INV_Bodegas());
            using var context = new DapperContext(Bodegas());

            Assert.Equal("select * from Merlin_INV_Bodegas where IntIdEmpresa = @IntIdEmpresa and StrNombreBodega = @StrNombreBodega", select.Command);
            Assert.Equal(new[] { "B2" }, (await context.GetAllAsync(example)).Select(b => b.StrCodigoBodega));
            // An example with nothing set filters nothing and returns both rows.
            Assert.Equal(2, (await context.GetAllAsync(new Merlin_INV_Bodegas())).Count);
        }

        [Fact]
        public void The_transactional_map_holds_the_scalar_stored_properties_of_the_entities()
        {
            var columns = DapperModel.GetTableColumns<Merlin_INV_Bodegas>();

            Assert.Contains("StrNombreBodega", columns);
            // Support members of the entity, such as QuickSearchParms, EstadoValidar and
            // Validando, are not treated as columns.
            Assert.DoesNotContain("QuickSearchParms", columns);
            Assert.DoesNotContain("EstadoValidar", columns);
            Assert.DoesNotContain("Validando", columns);
        }
    }

    public class ValidationTests
    {
        /// <summary>
        /// Each ValidationItem takes an order number, a check, and the fields that trigger it.
        /// AddInconsistencia records its message only when its condition is true, and each check
        /// logs its name into ran so tests can see which checks ran and in what order.
        /// </summary>
        static List<ValidationItem<Merlin_INV_Bodegas>> Rules(List<string> ran) => new List<ValidationItem<Merlin_INV_Bodegas>>
        {
            new ValidationItem<Merlin_INV_Bodegas>(2, (b, cx) => { ran.Add("codigo"); b.EstadoValidar.AddInconsistencia(string.IsNullOrEmpty(b.StrCodigoBodega), "Bodega", "Código requerido"); }, new List<string> { nameof(Merlin_INV_Bodegas.StrCodigoBodega) }),
            new ValidationItem<Merlin_INV_Bodegas>(1, (b, cx) => { ran.Add("nombre"); b.EstadoValidar.AddInconsistencia(string.IsNullOrWhiteSpace(b.StrNombreBodega), "Bodega", "Nombre requerido"); }, new List<string> { nameof(Merlin_INV_Bodegas.StrNombreBodega) }),
        };

        [Fact]
        public async Task A_valid_model_passes_and_an_invalid_one_is_marked()
        {
            var valida = new Merlin_INV_Bodegas { StrNombreBodega = "Norte" };
            var invalida = new Merlin_INV_Bodegas { StrNombreBodega = " " };

            await VldFuncs.ValidateObject(valida, Rules(new List<string>()), null, nameof(Merlin_INV_Bodegas.StrNombreBodega));
            // The value ' ' fails the whitespace check, so invalida gets an inconsistency, while
            // valida passes.
            await VldFuncs.ValidateObject(invalida, Rules(new List<string>()), null, nameof(Merlin_INV_Bodegas.StrNombreBodega));

            Assert.False(valida.EstadoValidar.TieneInconsistencias);
            Assert.True(invalida.EstadoValidar.TieneInconsistencias);
            // The changed field goes into FieldsToUpdate even when validation fails.
            Assert.Contains(nameof(Merlin_INV_Bodegas.StrNombreBodega), invalida.FieldsToUpdate);
        }

        [Fact]
        public async Task Only_the_rules_of_the_changed_field_run_and_all_rules_run_in_order_for_ValidateAll()
        {
            var ran = new List<string>();
            var bodega = new Merlin_INV_Bodegas();

            await VldFuncs.ValidateObject(bodega, Rules(ran), null, nameof(Merlin_INV_Bodegas.StrCodigoBodega));
            // Only the check whose field list holds the changed field runs.
            Assert.Equal(new[] { "codigo" }, ran);

            ran.Clear();
            await VldFuncs.ValidateObject(bodega, Rules(ran), null, VldConstants.ValidateAll);
            // ValidateAll runs every check by order number, so 'nombre' (1) comes before 'codigo'
            // (2), even though it is listed second.
            Assert.Equal(new[] { "nombre", "codigo" }, ran);
        }

        [Fact]
        public async Task A_failing_rule_is_recorded_and_the_save_still_runs()
        {
            var bodega = new Merlin_INV_Bodegas();
            bool saved = false;
            var rules = new List<ValidationItem<Merlin_INV_Bodegas>> { new ValidationItem<Merlin_INV_Bodegas>(1, (b, cx) => throw new InvalidOperationException("falla"), null) };

            // The check throws. It still runs under ValidateAll despite its null field list, and
            // the save callback is passed as the last argument.
            await VldFuncs.ValidateObject(bodega, rules, null, VldConstants.ValidateAll, () => { saved = true; return Task.CompletedTask; });

            Assert.True(saved);
            Assert.True(bodega.EstadoValidar.TieneInconsistencias);
            // The exception becomes an inconsistency instead of escaping, the save still runs, and
            // Validando is cleared afterwards.
            Assert.False(bodega.Validando);
        }
    }

    public class ConnectionTests
    {
        [Fact]
        public void A_context_from_server_data_carries_server_database_and_login()
        {
            // The server name is trimmed, and a double quote inside the password is removed.
            using var context = Cx.GetFromServerData(" srv1 ", "Empresa", "ana", "s3cr\"et");

            Assert.Equal("srv1", context.InstanceName);
            Assert.Equal("Empresa", context.DatabaseName);
            Assert.Equal("ana", context.UserName);
            Assert.Equal("s3cret", context.Password);
            // The context's string is the one its connection uses, and the credentials it gives
            // back unpack to the same user.
            Assert.Equal(context.ConnectionString, context.Cx.ConnectionString);
            Assert.Equal("ana", Cx.GetCredentials(context.GetCredentials()).Usuario);
        }

        [Fact]
        public void A_clone_has_its_own_connection_with_the_same_login_and_map()
        {
            using var context = Cx.GetFromServerData("srv1", "Empresa", "ana", "pwd");
            context.Model = new DapperModelArchivos();
            using var clone = context.Clone();

            // The clone opens a separate connection object but shares the same Credentials and
            // Model instances with its source.
            Assert.NotSame(context.Cx, clone.Cx);
            Assert.Equal(context.ConnectionString, clone.ConnectionString);
            Assert.Same(context.Credentials, clone.Credentials);
            Assert.Same(context.Model, clone.Model);
        }

        [Fact]
        public void The_entity_framework_wrapper_is_taken_off_a_connection_string()
        {
            using var context = new DapperContext(Cx.ValidateEfConnString("data source=srv1;initial catalog=Empresa;user id=ana;password=pwd"));

            // A plain connection string comes back unchanged, and the database name is read from
            // its initial catalog.
            Assert.Equal("data source=srv1;initial catalog=Empresa;user id=ana;password=pwd", context.ConnectionString);
            Assert.Equal("Empresa", context.Files.DatabaseName);
        }
    }
}
