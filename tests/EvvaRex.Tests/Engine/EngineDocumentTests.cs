/*
 * Exercises EngineDocument through a Behavior stub that records which line, cash and header fields
 * it is asked to validate. NewDoc builds a document with no database context, a header numbered
 * FV-1 and empty line and cash collections. Each test then drives the document through its
 * collections, properties, debouncers and API. The tests cover event routing, batched header
 * checks, withholding recalculation, save and process-state rules, suspended events, the
 * pre-confirmation check, commands, deletion, the cash anchor, header locks, API insertion, serial
 * trimming and address ownership.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tests.DataRepos;
using EvvaRex.Tools.Dapper;
using Xunit;

namespace EvvaRex.Tests.Engine
{
    public class EngineDocumentTests
    {
        /// <summary>Behaviour of the business layer as the document sees it: records what it is asked to validate.</summary>
        class Behavior : IEngineBehavior
        {
            /// <summary>
            /// Field names passed to line, cash and batched header validation, in call order.
            /// </summary>
            public List<string> Det = new(), Caja = new(), Enc = new();
            public IValidateDetBehavior DetBehavior { get; set; }
            public IValidateEncBehavior EncBehavior { get; set; }
            public List<ValidationItem<EngineDocument, Merlin_Movimientos_Caja>> DetCajaBehavior { get; set; }
            public MovimientoBase DetFieldsDefinition => null;
            public Merlin_MovimientoDocumentosFacturacion_Enc EncFieldsDefinition => null;
            public bool ActualizandoGui { get; set; }
            public bool ManejaCostos => false;
            public List<string> GetControlledFields() => new();
            public Task<EstadoProceso> JustValidateDet(EngineDocument doc, IDetalleMovimiento detalle, List<ValidateSetElementDet> vldSet, string field) => Task.FromResult(detalle.EstadoValidar);
            public Task<EstadoProceso> ValidateDet(EngineDocument document, IDetalleMovimiento detalle, string field) { Det.Add(field); return Task.FromResult(detalle.EstadoValidar); }
            public Task ValidateDetCaja(EngineDocument document, Merlin_Movimientos_Caja detalle, string field) { Caja.Add(field); return Task.CompletedTask; }
            public Task<EstadoProceso> ValidateEnc(object sender, EngineDocument document, string field) => Task.FromResult(document.Header.EstadoValidar);
            public Task<EstadoProceso> BatchValidateEnc(object sender, EngineDocument document, List<string> fields)
            {
                Enc.AddRange(fields);
                // Flags a missing document type to confirm while IntIdDocumentoConfirmar is 0 and
                // clears the flag otherwise. As a result, a fresh header from NewDoc is invalid
                // after any batched check.
                document.Header.HandleError(document.Header.IntIdDocumentoConfirmar == 0, Errors.DOCUMENTO_SintTipoDocParaConfirmar);
                return Task.FromResult(document.Header.EstadoValidar);
            }
        }

        /// <summary>
        /// The context is null; tests that need a database assign doc.Context themselves.
        /// </summary>
        static EngineDocument NewDoc(out Behavior behavior, Modules module = Modules.VentasPos)
        {
            behavior = new Behavior();
            return new EngineDocument(new EngineConfig { Behavior = behavior, Module = module }, null)
            {
                Header = new Merlin_MovimientoDocumentosFacturacion_Enc { StrIdDocumento = "FV-1" },
                Detail = new AsyncObservableCollection<MovimientoBase>(),
                MovimientoCaja = new AsyncObservableCollection<Merlin_Movimientos_Caja>()
            };
        }

        [Fact]
        public void Lines_added_are_validated_and_reported_until_they_are_removed()
        {
            var doc = NewDoc(out var behavior);
            var changes = new List<string>();
            doc.DocumentChanged += (s, e) => changes.Add(e.LastPropertyName);
            var line = new MovimientoBase();

            // Adding the line raises DetailCollectionChanged first. The later property change
            // raises its own event and is sent to line validation with the changed field's name.
            doc.Detail.Add(line);
            line.NumIdConcepto = 7;
            Assert.Equal(new[] { "DetailCollectionChanged", nameof(MovimientoBase.NumIdConcepto) }, changes);
            Assert.Equal(new[] { nameof(MovimientoBase.NumIdConcepto) }, behavior.Det);

            // Once the line is removed, its next change neither reaches validation nor raises an
            // event, although the removal itself is reported.
            doc.Detail.Remove(line);
            line.NumIdConcepto = 8;
            Assert.Single(behavior.Det);
            Assert.Equal("DetailCollectionChanged", changes.Last());
        }

        [Fact]
        public async Task Header_changes_are_validated_together_after_the_wait()
        {
            var doc = NewDoc(out var behavior);
            var changes = new List<List<string>>();
            doc.DocumentChanged += (s, e) => changes.Add(e.PropertiesChanged);

            // Three header changes arrive before the flush. The repeated StrIdDocumento reaches
            // BatchValidateEnc once, Id never reaches it, and all three produce a single
            // DocumentChanged.
            doc.Header.StrIdDocumento = "FV-2";
            doc.Header.Id = 5;
            doc.Header.StrIdDocumento = "FV-3";
            await doc.HeaderDebouncer.FlushAsync();

            Assert.Equal(new[] { nameof(doc.Header.StrIdDocumento) }, behavior.Enc);
            // False because the stub flags the missing document type to confirm.
            Assert.False(doc.HeaderIsValid);
            Assert.Single(changes);
        }

        [Fact]
        public async Task Only_the_current_totals_ask_for_withholdings()
        {
            var doc = NewDoc(out _);
            int recalcs = 0;
            doc.WithholdingsRecalcTask = d => { recalcs++; return Task.CompletedTask; };
            var old = new EngineTotals();
            doc.Totals = old;
            doc.Totals = new EngineTotals();

            // Changes to replaced totals are ignored. On the current totals, a tax change leaves
            // withholdings clean while an items-value change marks them dirty.
            old.ValorItems = 10;
            Assert.False(doc.WithholdingsDirty);
            doc.Totals.ValorImpuestos = 1;
            Assert.False(doc.WithholdingsDirty);
            doc.Totals.ValorItems = 10;
            Assert.True(doc.WithholdingsDirty);

            // Flushing runs the recalculation delegate once and clears the dirty flag.
            await doc.WithholdingDebouncer.FlushAsync();
            Assert.Equal(1, recalcs);
            Assert.False(doc.WithholdingsDirty);
        }

        [Fact]
        public void A_document_saves_once_from_ready_and_only_while_it_is_valid()
        {
            var doc = NewDoc(out _);
            doc.CanBeModified = true;
            doc.Detail.Add(new MovimientoBase());
            // With modification allowed and one error-free line, the document can be saved; an
            // error on any line blocks saving.
            Assert.True(doc.CanBeSaved());

            doc.Detail[0].HandleError(true, Errors.DETALLEDOCUMENTO_CantidadNoPuedeSerCero);
            Assert.False(doc.CanBeSaved());
            doc.Detail[0].HandleError(false, Errors.DETALLEDOCUMENTO_CantidadNoPuedeSerCero);

            // Saving is refused straight from the starting state. Working is taken once and
            // refused again while held, during which CanBeSaved is false. After that, Saving and
            // then Ready are allowed.
            Assert.False(doc.TrySetProcessState(DocProcessState.Saving));
            Assert.True(doc.TrySetProcessState(DocProcessState.Working));
            Assert.False(doc.CanBeSaved());
            Assert.False(doc.TrySetProcessState(DocProcessState.Working));
            Assert.True(doc.TrySetProcessState(DocProcessState.Saving));
            Assert.True(doc.TrySetProcessState(DocProcessState.Ready));
        }

        [Fact]
        public async Task Disabled_events_keep_a_half_built_line_from_being_validated()
        {
            var doc = NewDoc(out var behavior);
            var changes = new List<string>();
            doc.DocumentChanged += (s, e) => changes.Add(e.LastPropertyName);
            var line = new MovimientoBase();

            // Disabling is counted, so two disables need two enables. After the first enable, the
            // document still ignores the line's add and both of its changes.
            await doc.DisableAllEventsAsync();
            await doc.DisableAllEventsAsync();
            doc.Detail.Add(line);
            line.NumIdConcepto = 7;
            await doc.EnableAllEventsAsync();
            line.NumIdConcepto = 8;
            Assert.Empty(behavior.Det);
            Assert.Empty(changes);

            // Changes made while events were off are not replayed; only the change after the
            // second enable is validated.
            await doc.EnableAllEventsAsync();
            line.NumIdConcepto = 9;
            Assert.Equal(new[] { nameof(MovimientoBase.NumIdConcepto) }, behavior.Det);
        }

        [Fact]
        public void The_check_before_confirming_lists_what_stops_the_draft_and_clears_what_is_fixed()
        {
            var doc = NewDoc(out _);
            // An empty draft without a document type to confirm gets both errors.
            doc.ValidarDocumentoParaConfirmar();
            Assert.True(doc.Header.HasError(Errors.DOCUMENTO_SinDetalle));
            Assert.True(doc.Header.HasError(Errors.DOCUMENTO_SintTipoDocParaConfirmar));

            doc.Header.IntIdDocumentoConfirmar = 5;
            doc.Detail.Add(new MovimientoBase());
            doc.MovimientoCaja.Add(new Merlin_Movimientos_Caja());
            doc.MovimientoCaja[0].HandleError(true, Errors.DETALLEDOCUMENTO_CantidadNoPuedeSerCero);
            // Setting the type and adding a line clears those errors. The unconfirmed line and the
            // cash row with an error raise two new ones.
            doc.ValidarDocumentoParaConfirmar();
            Assert.False(doc.Header.HasError(Errors.DOCUMENTO_SinDetalle));
            Assert.True(doc.Header.HasError(Errors.DOCUMENTO_NoSePuedeConfirmarRegistrosNoConfirmados));
            Assert.True(doc.Header.HasError(Errors.DOCUMENTO_CajaConInconsistencias));

            doc.Detail[0].RegistroConfirmado = true;
            doc.MovimientoCaja[0].HandleError(false, Errors.DETALLEDOCUMENTO_CantidadNoPuedeSerCero);
            // Each run clears what has been resolved, so a confirmed line and an error-free cash
            // row leave the header with no inconsistencies.
            doc.ValidarDocumentoParaConfirmar();
            Assert.False(doc.Header.EstadoValidar.TieneInconsistencias);
        }

        [Fact]
        public void Functional_errors_are_those_of_the_document_and_header_not_warnings_or_lines()
        {
            var doc = NewDoc(out _);
            doc.Detail.Add(new MovimientoBase());
            doc.Detail[0].HandleError(true, Errors.DETALLEDOCUMENTO_CantidadNoPuedeSerCero);
            doc.Header.HandleError(true, Errors.DOCUMENTO_SinDetalle, null, TipoInconsistencia.Advertencia);
            // A line error and a header warning are not functional errors. An error-level entry on
            // the header is, whatever its code, and it also turns CanSaveRecords false.
            Assert.False(doc.TieneErroresFuncionales());

            doc.Header.HandleError(true, Errors.DETALLEDOCUMENTO_CantidadNoPuedeSerCero);
            Assert.True(doc.TieneErroresFuncionales());
            Assert.False(doc.CanSaveRecords);
        }

        [Fact]
        public async Task Commands_are_built_again_for_the_document_from_their_creators()
        {
            var doc = NewDoc(out _);
            doc.Config.CommandCreatorFuncs = new List<CommandSetElement>
            {
                new CommandSetElement(d => new DelegateCommandBase { Name = d.Header.StrIdDocumento }),
                new CommandSetElement(d => Task.FromResult(new DelegateCommandBase { Name = "async" })),
                new CommandSetElement(d => (DelegateCommandBase)null)
            };

            // Creators may return a command or a task of one. Both kinds are awaited, null results
            // are dropped and the creators' order is kept, so the first yields FV-1 and the third
            // adds nothing.
            await doc.RefreshCommands();

            Assert.Equal(new[] { "FV-1", "async" }, doc.Config.Commands.Select(c => c.Name));
        }

        [Fact]
        public async Task Deleting_a_line_the_document_lacks_changes_nothing_and_a_failed_delete_keeps_the_line()
        {
            var doc = NewDoc(out _);
            doc.Detail.Add(new MovimientoBase { NumIdTransaccion = 3 });

            Assert.False((await doc.DeleteDetalleById(4)).TieneInconsistencias);
            var estado = await doc.DeleteDetalleById(3);

            Assert.True(estado.TieneInconsistencias);
            Assert.Single(doc.Detail);
        }

        [Fact]
        public void The_cash_row_the_user_edits_is_anchored_until_it_is_removed()
        {
            var doc = NewDoc(out var behavior);
            var first = new Merlin_Movimientos_Caja();
            var second = new Merlin_Movimientos_Caja();
            doc.MovimientoCaja.Add(first);
            doc.MovimientoCaja.Add(second);
            // Adding a cash row stamps it with the header's StrIdDocumento.
            Assert.Equal("FV-1", second.StrIdDocumento);

            first.NumValorMonedaTransaccion = 100;
            // The first row edited by hand becomes the anchor. Edits made while BalancingCaja is
            // set are still validated but do not move the anchor, so both edits reach
            // ValidateDetCaja.
            doc.BalancingCaja = true;
            second.NumValorMonedaTransaccion = 50;
            Assert.Same(first, doc.ResolveManualCajaAnchor());
            Assert.Equal(2, behavior.Caja.Count);

            // Removing the anchored row clears the anchor rather than handing it to another row.
            doc.MovimientoCaja.Remove(first);
            Assert.Null(doc.ResolveManualCajaAnchor());
        }

        [Fact]
        public void Nested_header_locks_release_the_header_only_at_the_outermost_unlock()
        {
            var doc = NewDoc(out _);
            // Locks nest by count: the header keeps ignoring its property changes until unlocks
            // match locks.
            doc.LockHeaderInpc();
            doc.LockHeaderInpc();
            doc.UnlockHeaderInpc();
            Assert.True(doc.Header.DontHandleOnPropertyChanged);
            doc.UnlockHeaderInpc();
            Assert.False(doc.Header.DontHandleOnPropertyChanged);
        }

        [Fact]
        public async Task A_tip_line_is_added_then_priced_through_the_API_with_each_field_validated_once()
        {
            var doc = NewDoc(out var behavior);

            // AgregarItem takes a position and a concept. Position 0 inserts at the front and 5,
            // past the end, appends, which gives the order 3, 7, 99 with the tip at index 2.
            await doc.API.AgregarExtras.AgregarItem(doc, 0, 7m);
            var tip = await doc.API.AgregarExtras.AgregarItem(doc, 5, 99m);
            var first = await doc.API.AgregarExtras.AgregarItem(doc, 0, 3m);
            // Quantity 1 and unit value 5000 are set on index 2, the tip line.
            doc.API.Versionamiento.SetCantidad(doc, 2, 1, new VersionProcess());
            doc.API.Versionamiento.SetValorUnitario(doc, 2, 5000m, new VersionProcess());

            Assert.Same(first, doc.Detail[0]);
            Assert.Same(tip, doc.Detail[2]);
            Assert.Equal(99m, tip.NumIdConcepto);
            Assert.Equal(1m, tip.NumCantidadDigitada);
            Assert.Equal(5000m, tip.NumValorFacturacionDigitado);
            // Each insert validates once with a null field, and each API setter validates once
            // with its own field.
            Assert.Equal(new string[] { null, null, null, nameof(MovimientoBase.NumCantidadDigitada), nameof(MovimientoBase.NumValorFacturacionDigitado) }, behavior.Det);
        }

        [Fact]
        public async Task Lowering_the_quantity_drops_the_newest_unsaved_serials_and_keeps_the_saved_one()
        {
            var doc = new EngineDocument(new EngineConfig(), Cx.DapperContextFromCxString("Data Source=localhost;Initial Catalog=EvvaRex"));
            Merlin_Movimientos_Seriales guardado = new() { NumIdSerial = 5 }, antiguo = new(), nuevo = new();
            // Three serials for a quantity of 2: guardado is saved, carrying NumIdSerial 5, and
            // nuevo is the newest.
            var line = new MovimientoBase { NumCantidadDigitada = 2, Merlin_Movimientos_Seriales = new() { guardado, antiguo, nuevo } };

            await InvFuncs.AJustarCantidadSerialesAsync(doc, line);
            Assert.Equal(new[] { guardado, antiguo }, line.Merlin_Movimientos_Seriales);

            line.NumCantidadDigitada = 0;
            await InvFuncs.AJustarCantidadSerialesAsync(doc, line);
            // At quantity 0 the remaining unsaved serial goes, but the saved one stays, so the
            // list ends longer than the quantity.
            Assert.Equal(new[] { guardado }, line.Merlin_Movimientos_Seriales);
        }

        [Fact]
        public async Task An_address_that_is_not_the_third_partys_own_is_refused()
        {
            // Address 5 is on file, but not under the document's third party 7.
            var db = new RecordingConnection().Answer("Id", 5m);
            var doc = NewDoc(out _);
            // Lookups go to the recording connection, whose answer shows that address 5 exists.
            doc.Context = db.Context;
            doc.Header.Merlin_Contratos = new Merlin_Contratos { StrNombreUsuario = "Ana" };
            doc.Header.NumIdContrato = 7;
            doc.Header.IdDireccion = 5;

            await doc.ValidarOtraDireccion();

            Assert.True(doc.Header.HasError(Errors.TERCERO_OtraDireccionNoPertenece));
        }
    }
}
