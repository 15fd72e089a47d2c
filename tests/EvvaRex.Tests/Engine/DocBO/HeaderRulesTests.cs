/*
 * Runs header and tax rules of the document engine on an EngineDocument built in memory, with a
 * stub behaviour that changes nothing. Each test builds its document through NewDoc, which fixes
 * the module's seller requirement, the contract's seller and the document's own seller, and then
 * calls one rule directly. The assertions read what the rule wrote: header fields, the header's
 * EstadoValidar errors, the FieldsToUpdateHeader list and the fields of tax lines.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Xunit;

namespace EvvaRex.Tests.Engine.DocBO
{
    /// <summary>Header rules of the generic document concept, run on a document in memory.</summary>
    public class HeaderRulesTests
    {
        /// <summary>The document's behaviour while the rules run: nothing else is validated.</summary>
        class Behavior : IEngineBehavior
        {
            /// <summary>
            /// Every validation method below returns the EstadoValidar the document or line already
            /// holds, so only the rule under test writes errors or fields.
            /// </summary>
            public IValidateDetBehavior DetBehavior { get; set; }
            public IValidateEncBehavior EncBehavior { get; set; }
            public List<ValidationItem<EngineDocument, Merlin_Movimientos_Caja>> DetCajaBehavior { get; set; }
            public MovimientoBase DetFieldsDefinition => null;
            public Merlin_MovimientoDocumentosFacturacion_Enc EncFieldsDefinition => null;
            public bool ActualizandoGui { get; set; }
            public bool ManejaCostos => false;
            public List<string> GetControlledFields() => new List<string>();
            /// <summary>
            /// Returning the line's current state, rather than a new one, keeps any error a rule
            /// has just set visible to the assertions.
            /// </summary>
            public Task<EstadoProceso> JustValidateDet(EngineDocument doc, IDetalleMovimiento detalle, List<ValidateSetElementDet> vldSet, string field) => Task.FromResult(detalle.EstadoValidar);
            public Task<EstadoProceso> ValidateDet(EngineDocument document, IDetalleMovimiento detalle, string field) => Task.FromResult(detalle.EstadoValidar);
            public Task ValidateDetCaja(EngineDocument document, Merlin_Movimientos_Caja detalle, string field) => Task.CompletedTask;
            public Task<EstadoProceso> ValidateEnc(object sender, EngineDocument document, string field) => Task.FromResult(document.Header.EstadoValidar);
            public Task<EstadoProceso> BatchValidateEnc(object sender, EngineDocument document, List<string> fields) => Task.FromResult(document.Header.EstadoValidar);
        }

        /// <summary>
        /// The seller arguments cover the three cases of the seller rule: the module requires a
        /// seller or not, the contract has one or not, and the document has already chosen one or
        /// not. The document id is always "FV-1".
        /// </summary>
        static EngineDocument NewDoc(bool requiereVendedor, decimal? vendedorContrato, decimal? vendedorDoc = null) =>
            new EngineDocument(new EngineConfig { Behavior = new Behavior() }, null)
            {
                // Rules write the header as the engine runs them; no further validation is queued.
                Loading = true,
                Header = new Merlin_MovimientoDocumentosFacturacion_Enc
                {
                    StrIdDocumento = "FV-1",
                    NumIdTerceroVendedor = vendedorDoc,
                    Merlin_Modulos = new Merlin_Modulos { DocMgr_RequiereVendedor = requiereVendedor },
                    Merlin_Contratos = new Merlin_Contratos { NumIdTerceroVendedor = vendedorContrato }
                }
            };

        [Fact]
        public void A_module_requiring_a_seller_takes_the_contracts_seller_and_refuses_a_document_without_one()
        {
            // The module requires a seller and the contract's seller is 44.
            var doc = NewDoc(true, 44);
            EngineFuncs.Vendedor(doc);
            Assert.Equal(44, doc.Header.NumIdTerceroVendedor);
            Assert.False(doc.Header.EstadoValidar.HasError(Errors.DOCUMENTO_RequiereVendedor));
            // The copied seller is also listed in FieldsToUpdateHeader by property name, so the
            // header change is marked for update.
            Assert.Contains(nameof(doc.Header.NumIdTerceroVendedor), doc.FieldsToUpdateHeader);

            // With no seller on either the contract or the document, the required-seller error is
            // set on the header.
            var sinVendedor = NewDoc(true, null);
            EngineFuncs.Vendedor(sinVendedor);
            Assert.True(sinVendedor.Header.EstadoValidar.HasError(Errors.DOCUMENTO_RequiereVendedor));

            // A seller chosen on the document is kept; a module without the requirement is not touched.
            var elegido = NewDoc(true, 44, 7);
            // The document's own seller 7 wins over the contract's 44.
            EngineFuncs.Vendedor(elegido);
            Assert.Equal(7, elegido.Header.NumIdTerceroVendedor);
            // When the module does not require a seller, the rule leaves the seller null even
            // though the contract has one, and sets no error.
            var libre = NewDoc(false, 44);
            EngineFuncs.Vendedor(libre);
            Assert.Null(libre.Header.NumIdTerceroVendedor);
            Assert.False(libre.Header.EstadoValidar.HasError(Errors.DOCUMENTO_RequiereVendedor));
        }

        [Fact]
        public void A_short_document_id_pads_the_number_and_keeps_a_prefix_as_long_as_the_id()
        {
            // A prefix of 2 characters and the number 42 give 9 characters: "FV" followed by 42
            // zero-padded to 7 digits.
            Assert.Equal("FV0000042", EngineFuncs.IdDocReducido("FV", 42));
            // With the 8-character prefix and a length of 5, the number is not padded and the
            // whole prefix is kept, giving "FACTURAS42".
            Assert.Equal("FACTURAS42", EngineFuncs.IdDocReducido("FACTURAS", 42, 5));
        }

        [Fact]
        public async Task A_treasury_deduction_without_a_source_concept_leaves_the_line_free_for_the_next_change()
        {
            var doc = NewDoc(false, null);
            var det = new MovimientoBase();
            // The DetalleCarteraBase is empty, so it has no source concept to take the deduction
            // from.
            await EngineFuncs.AplicarDeduccionTesoreriaAsync(doc, det, "NumTasaFormaPago", new EvvaRex.Modelos.Shared.Tesoreria.DetalleCarteraBase());
            // Validando must end false, or the next field change on this line would be treated as
            // part of a running validation.
            Assert.False(det.Validando);
        }

        [Fact]
        public void Observations_longer_than_the_footer_are_refused_until_shortened()
        {
            var doc = NewDoc(false, null);
            // One character over LargoMaximoObservaciones is refused.
            doc.Header.StrObservacionDocumento = new string('x', EngineFuncs.LargoMaximoObservaciones + 1);
            EngineFuncs.ValidarObservaciones(doc);
            Assert.True(doc.Header.EstadoValidar.HasError(Errors.DOCUMENTO_ObservacionesMuyLargas));

            // At exactly the maximum length the same document is run again, and the error set by
            // the earlier run must be gone, so the rule clears its own error and does not only add
            // it.
            doc.Header.StrObservacionDocumento = new string('x', EngineFuncs.LargoMaximoObservaciones);
            EngineFuncs.ValidarObservaciones(doc);
            Assert.False(doc.Header.EstadoValidar.HasError(Errors.DOCUMENTO_ObservacionesMuyLargas));
        }

        [Fact]
        public async Task A_lines_taxes_are_filed_under_its_movement_and_bear_on_cost_only_where_stock_and_costs_move()
        {
            var doc = NewDoc(false, null);
            doc.Header.NumIdContrato = 900;
            doc.Header.IntIdModulo = 17;
            // A blank first line puts the tested line second in Detail, and its taxes are asserted
            // with NumLinea 2.
            doc.Detail = new AsyncObservableCollection<MovimientoBase> { new MovimientoBase() };
            var line = new MovimientoBase { NumIdConcepto = 5, NumIdTransaccion = 31, IntIdEmpresa = 2 };
            // Both taxes are created from the line; the second is then marked as a withholding
            // through its concept's BitEsretencion.
            var iva = line.NewImpuesto();
            var rete = line.NewImpuesto();
            rete.Merlin_ConceptosFacturacion_Impuesto = new Merlin_ConceptosFacturacion { BitEsretencion = true };
            doc.Detail.Add(line);

            // Both flags are true here. The second call below changes only the last flag and turns
            // Afecta off.
            await ImpuestosFuncs.ClasificacionMovimientoImpuestosAsync(line, doc, doc.Header, true, true);
            Assert.All(new[] { iva, rete }, i =>
            {
                // Company comes from the line's IntIdEmpresa, third party from the header's
                // NumIdContrato (900), document from StrIdDocumento, module from IntIdModulo, item
                // from NumIdConcepto and movement from NumIdTransaccion.
                Assert.Equal((2, 900m, "FV-1", 17, 2, 5m, 31m), (i.Compania, i.Tercero, i.Documento, i.ModuloOrigen, i.NumLinea, i.Item, i.IdMovimiento));
                Assert.True(i.Activo && i.Afecta);
            });
            Assert.False(iva.Retenido);
            // Only the tax whose concept is a withholding is marked Retenido.
            Assert.True(rete.Retenido);

            // Running the classification again with the last flag false leaves the taxes otherwise
            // filed but clears Afecta.
            await ImpuestosFuncs.ClasificacionMovimientoImpuestosAsync(line, doc, doc.Header, true, false);
            Assert.False(iva.Afecta);
        }
    }
}
