/*
 * Tests repositories that open their own connection from a global factory instead of taking a
 * context. Each test swaps the factory for one that returns a RecordingConnection, runs the call,
 * and restores the factory in a finally block, so a failing call does not leave later tests on the
 * fake. The checks cover permissions, geographic codes, document prefixes, behaviour flags,
 * billing copies, cycle confirmation and lot analysis, all read from the recorded SQL and
 * parameters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tests.DataRepos;
using Xunit;

namespace EvvaRex.Tests.DataRepository
{
    /// <summary>040's repositories open their Dapper connection through Credentials.DapperCxFromEfFactory.</summary>
    public class DataRepositoryTests
    {
        /// <summary>
        /// Replaces the factory with one that returns db whatever its argument, awaits the job, and
        /// restores the saved factory even when the job throws.
        /// </summary>
        static async Task<T> Over<T>(RecordingConnection db, System.Func<Task<T>> job)
        {
            var factory = Credentials.DapperCxFromEfFactory;
            Credentials.DapperCxFromEfFactory = _ => db;
            try { return await job(); }
            finally { Credentials.DapperCxFromEfFactory = factory; }
        }

        [Fact]
        public async Task A_permission_is_read_by_action_name_and_user_and_a_missing_row_refuses()
        {
            // One answer: the first lookup finds a row allowing the action; the second finds none,
            // and the permission comes back refused.
            var db = new RecordingConnection().Answer("oGrAllowed", true);

            Assert.True((await Over(db, () => SecurityRepository.GetPermissionAsync("Ventas", SecurityFlags.ModificarGastosCobranzaCuentaCorriente, "ana", null))).oGrAllowed);
            // The flag is sent by its enum name, not by its number.
            Assert.Equal(new object[] { "Ventas", "ModificarGastosCobranzaCuentaCorriente", "ana" },
                new[] { db.Last.Parms["ObpNombre"], db.Last.Parms["ObjNombre"], db.Last.Parms["UgrnombreUsuario"] });

            Assert.False((await Over(db, () => SecurityRepository.GetPermissionAsync("Ventas", SecurityFlags.ModificarGastosCobranzaCuentaCorriente, "ana", null))).oGrAllowed);
        }

        [Fact]
        public async Task Locations_are_asked_once_per_trimmed_code()
        {
            var db = new RecordingConnection();

            // " 05", "05" and "11 " trim to two distinct codes, so only "05" and "11" are sent, in
            // first-seen order.
            await Over(db, () => GeoRepository.GetByCodeAsync(new List<string> { " 05", "05", "11 " }, null));

            Assert.Contains("WHERE(M.StrCodigoGeo in", db.Last.Sql);
            Assert.Equal(new object[] { "05", "11" }, new List<object>(db.Last.Parms.Values).ToArray());
        }
        [Fact]
        public async Task A_document_prefix_is_looked_up_trimmed_and_too_long_or_odd_prefixes_are_refused()
        {
            var db = new RecordingConnection();

            // The prefix " FV-12 " is trimmed to "FV-12" before the lookup; the expected errors
            // are the length check, then the format check.
            var estado = await Funcs.ValidarPrejioDocumento(" FV-12 ", db.Context);

            Assert.Equal("FV-12", db.Last.Parms["StrPrefijoDocumento"]);
            Assert.Equal(new[] { Errores.DOCUMENTO_TamPrefijo, Errores.DOCUMENTO_PrefijoNoCumple },
                estado.ListaInconsistencias.Select(i => i.Descripcion).ToArray());
        }

        [Fact]
        public async Task Behaviour_flags_come_from_the_default_customization_unless_one_is_named()
        {
            var db = new RecordingConnection();

            // Customization 0 picks the default row; a non-zero customization is sent as an int
            // parameter.
            await EngineRepository.GetHeaderBehaviorFlags(Modules.Ventas, 0, db.Context);
            Assert.Contains("from Merlin_Modulos_BehaviorsEncabezado", db.Last.Sql);
            Assert.Contains("IsDefault = 1", db.Last.Sql);

            await EngineRepository.GetTotalsBehaviorFlags(Modules.Ventas, 7, db.Context);
            Assert.Contains("IdCustomization = @IdCustomization", db.Last.Sql);
            Assert.Equal(7, db.Last.Parms["IdCustomization"]);
        }

        [Fact]
        public async Task Billing_lines_are_copied_from_the_origin_table_of_the_listed_documents_with_quotes_doubled()
        {
            var db = new RecordingConnection();

            // The document ids are inlined into the SQL with each quote doubled, so O'B becomes
            // 'O''B'. Two queries run: movements first, then their taxes.
            await Over(db, () => DocumentsRepository.GetBaseFacturacionFromDocsAsync(new List<string> { "FV1", "O'B" }, OrigenDelMovimiento.Transaccion, new AuxiliarBaseConsultaFacturacion(), null));

            Assert.Contains("from Merlin_Movimientos \n", db.Log[0].Sql);
            Assert.Contains("from Merlin_Movimientos_Impuestos \n", db.Log[1].Sql);
            Assert.All(db.Log, l => Assert.Contains("where StrIdDocumento in ('FV1','O''B')", l.Sql));
        }

        [Fact]
        public async Task Confirming_a_cycle_with_overdue_invoices_reads_every_cycle_from_the_given_one()
        {
            var db = new RecordingConnection();

            // With a null context the connection comes from the factory. This repository names its
            // parameters ClaveCiclo, IdCicloDesde and IdSector, and 9, 7 and 4 arrive as decimals.
            await Over(db, () => ESPRepository.GetConfirmacionFacturaClicloBySectorAsync(9, 4, true, 7, null));

            Assert.Contains("NumIdCicloGenera >= @IdCicloDesde", db.Last.Sql);
            Assert.DoesNotContain("BitCicloActual", db.Last.Sql);
            Assert.Equal(new object[] { 9m, 7m, 4m }, new[] { db.Last.Parms["ClaveCiclo"], db.Last.Parms["IdCicloDesde"], db.Last.Parms["IdSector"] });
        }

        [Fact]
        public async Task Lot_analysis_filters_only_by_the_item_class_and_benefit_given()
        {
            var db = new RecordingConnection();
            // This repository takes its Dapper context from Cx.DapperContextFromEfFactory instead,
            // so that factory is swapped and restored the same way.
            var factory = EvvaRex.Tools.Dapper.Cx.DapperContextFromEfFactory;
            EvvaRex.Tools.Dapper.Cx.DapperContextFromEfFactory = _ => db.Context;
            try
            {
                // The entities object is only passed along; the asserts read the SQL from the
                // recording connection.
                using var context = new EvvaRexEntities("Data Source=none;Initial Catalog=none");
                // The asserts show the zero-valued filters, the product group among them, left out
                // of the WHERE clause, while the non-zero ones appear as @Item and @Clase.
                await LotesInventariosRepository.AnalisisInventarioAsync(new DateRange { StartDate = new System.DateTime(2024, 1, 1), EndDate = new System.DateTime(2024, 1, 31) }, 15, 0, 0, 3, true, context);
            }
            finally { EvvaRex.Tools.Dapper.Cx.DapperContextFromEfFactory = factory; }

            Assert.Contains("BienesAdquiridosBeneficioCI = 1 and NumIdConcepto = @Item and NumIdClaseProducto = @Clase", db.Last.Sql);
            Assert.DoesNotContain("NumIdGrupoProducto", db.Last.Sql);
            // The end date of 31 January is widened to 23:59:59.997, the latest time a SQL Server
            // datetime holds for that day, so the whole last day is included.
            Assert.Equal(new System.DateTime(2024, 1, 31, 23, 59, 59, 997), db.Last.Parms["FechaFinal"]);
        }
    }
}
