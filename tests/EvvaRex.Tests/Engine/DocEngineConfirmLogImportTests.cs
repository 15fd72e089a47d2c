/*
 * Runs engine jobs for confirming, change logging, resolution 085 acceptance and rounding
 * adjustment against RecordingConnection, which hands back canned column answers and logs each
 * command it receives. Over points engine code that clones its own database context at the
 * recording connection by swapping the static Cx clone factories for one job. Each test builds an
 * EngineDocument by hand with only the header, lines or flags its path reads.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Behaviors;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.DataRepository.DocumentsLogger;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tests.DataRepos;
using EvvaRex.Tools.Dapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EvvaRex.Tests.Engine
{
    /// <summary>004's document-engine jobs around confirming, logging and importing a document, over a recorded database.</summary>
    public class DocEngineConfirmLogImportTests
    {
        /// <summary>
        /// Swaps the global Cx.Clone and Cx.CloneOrDefault delegates so every context the engine
        /// clones comes from the given factory. The saved delegates are restored in finally, even
        /// when the job throws.
        /// </summary>
        static async Task Over(Func<DapperContext> context, Func<Task> job)
        {
            var clone = Cx.Clone;
            var orDefault = Cx.CloneOrDefault;
            Cx.Clone = _ => context();
            Cx.CloneOrDefault = _ => context();
            try { await job(); }
            finally { Cx.Clone = clone; Cx.CloneOrDefault = orDefault; }
        }

        [Fact]
        public async Task Confirming_a_document_without_withholding_debouncer_goes_past_the_flush()
        {
            // With no debouncer there is nothing to flush before confirming. The test passes as
            // long as ConfirmarDocumento finishes without throwing.
            var doc = new EngineDocument(new EngineConfig(), null) { WithholdingDebouncer = null };

            await EngineFuncs.ConfirmarDocumento(doc);
        }

        [Fact]
        public async Task A_modified_line_logs_the_stored_value_as_old_and_the_incoming_one_as_new()
        {
            // The recorded database answers 5 for NumCantidad as the stored row, while the
            // incoming line carries 7.
            var db = new RecordingConnection().Answer("NumCantidad", 5m);
            var incoming = new Merlin_Movimientos { NumIdTransaccion = 9, NumCantidad = 7 };
            // Back-references in the entity are skipped, so serializing it does not fail on a
            // reference loop.
            var log = new DocumentLoggerDetails { VersionActual = JsonConvert.SerializeObject(incoming, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }) };

            await EngineFuncs.GetRowDetail<Merlin_Movimientos>(9, log, db.Context);

            // After the call, VersionActual holds a JSON array of field entries, each with Field,
            // OldValue and NewValue.
            var cantidad = JArray.Parse(log.VersionActual).Single(x => (string)x["Field"] == nameof(Merlin_Movimientos.NumCantidad));
            Assert.Equal(("5", "7"), ((string)cantidad["OldValue"], (string)cantidad["NewValue"]));
        }

        [Fact]
        public async Task Accepting_a_purchase_under_resolution_085_stores_its_import_and_credit_flags()
        {
            // The primary-key list is static and shared, so it is locked. The header table's key
            // is added only when it is not already present, which keeps repeated runs from adding
            // duplicates.
            lock (DapperModel._PrimaryKeys)
                if (!DapperModel._PrimaryKeys.Any(k => k.TableName == nameof(Merlin_MovimientoDocumentosFacturacion_Enc)))
                    DapperModel._PrimaryKeys.Add(new DapperEntityProperty(nameof(Merlin_MovimientoDocumentosFacturacion_Enc), nameof(Merlin_MovimientoDocumentosFacturacion_Enc.StrIdDocumento)));
            var db = new RecordingConnection().Answer("n").Answer("d", DateTime.Now);
            var credentials = new UserCredentials { CustomerId = "aceptacion085" };
            // Every context built here shares one recording connection and one set of credentials,
            // so commands from any clone land in db.Log.
            DapperContext New() => new DapperContext(db) { Credentials = credentials };
            var doc = new EngineDocument(new EngineConfig { Behavior = new BehaviorBase { ActualizandoGui = true } }, New())
            {
                Header = new Merlin_MovimientoDocumentosFacturacion_Enc { StrIdDocumento = "C-1" }
            };

            // With DEBIT as the payment means, the first logged command must carry both Importado
            // and CompraACredito as true.
            await Over(New, () => EngineFuncs.MarcarAceptacionResolucion085(doc, new InformeRecepcionFactECompra { Documento = "FE-9", PaymentMeans = PaymentMeans.DEBIT }, doc.Context));

            var update = db.Log.First();
            Assert.Equal((true, true), ((bool)update.Parms["Importado"], (bool)update.Parms["CompraACredito"]));
        }

        [Fact]
        public async Task Without_a_rounding_item_a_document_with_lines_is_left_as_it_is()
        {
            // The rounding item is a numeric flex setting left empty.
            var db = new RecordingConnection().Answer("StrTipo", "N");
            var credentials = new UserCredentials { CustomerId = "ajustealpeso" };
            DapperContext New() => new DapperContext(db) { Credentials = credentials };
            var doc = new EngineDocument(new EngineConfig(), New())
            {
                Header = new Merlin_MovimientoDocumentosFacturacion_Enc(),
                Detail = new AsyncObservableCollection<MovimientoBase> { new MovimientoBase { NumIdConcepto = 5 } }
            };

            await Over(New, () => EngineFuncs.ProcesarAjusteAlPesoAsync(doc));

            // The single line is kept and the header records no inconsistency.
            Assert.Single(doc.Detail);
            Assert.False(doc.Header.EstadoValidar.TieneInconsistencias);
        }
    }
}
