/*
 * Runs packaging validation on two documents at once to show that one document's packaging does
 * not leak into another's group. The stub's ValidateDet waits on Gate, so docA's run is left
 * pending while docB's run finishes. Both documents capture quantity per package and box type, and
 * both use packaging group 1.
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

namespace EvvaRex.Tests.Engine
{
    public class ValidarEmpaqueTests
    {
        /// <summary>Line validation that waits until the test lets it go.</summary>
        class Behavior : IEngineBehavior
        {
            /// <summary>
            /// Every line validation returns this task, so each one stays pending until the test
            /// calls SetResult.
            /// </summary>
            public TaskCompletionSource<EstadoProceso> Gate = new();
            public IValidateDetBehavior DetBehavior { get; set; }
            public IValidateEncBehavior EncBehavior { get; set; }
            public List<ValidationItem<EngineDocument, Merlin_Movimientos_Caja>> DetCajaBehavior { get; set; }
            public MovimientoBase DetFieldsDefinition => null;
            public Merlin_MovimientoDocumentosFacturacion_Enc EncFieldsDefinition => null;
            public bool ActualizandoGui { get; set; }
            public bool ManejaCostos => false;
            public List<string> GetControlledFields() => new();
            public Task<EstadoProceso> JustValidateDet(EngineDocument doc, IDetalleMovimiento detalle, List<ValidateSetElementDet> vldSet, string field) => Task.FromResult(detalle.EstadoValidar);
            public Task<EstadoProceso> ValidateDet(EngineDocument document, IDetalleMovimiento detalle, string field) => Gate.Task;
            public Task ValidateDetCaja(EngineDocument document, Merlin_Movimientos_Caja detalle, string field) => Task.CompletedTask;
            public Task<EstadoProceso> ValidateEnc(object sender, EngineDocument document, string field) => Task.FromResult(document.Header.EstadoValidar);
            public Task<EstadoProceso> BatchValidateEnc(object sender, EngineDocument document, List<string> fields) => Task.FromResult(document.Header.EstadoValidar);
        }

        static EngineDocument NewDoc(Behavior behavior, params MovimientoBase[] lines) =>
            new EngineDocument(new EngineConfig { Behavior = behavior }, null)
            {
                Header = new Merlin_MovimientoDocumentosFacturacion_Enc { StrIdDocumento = "RM-1" },
                Detail = new AsyncObservableCollection<MovimientoBase>(lines),
                DetailFlags = new Merlin_Modulos_BehaviorsDetalle { CapturarCantidadXEmpaque = true, CapturarBoxType = true }
            };

        [Fact]
        public async Task A_line_joining_a_group_takes_its_packaging_while_another_document_spreads_its_own()
        {
            var behavior = new Behavior();
            var boxA = new MovimientoBase { GrupoEmpaque = 1, NumIdConceptoEmpaque = 5, NumCantidadEmpaques = 2 };
            var docA = NewDoc(behavior, boxA, new MovimientoBase { GrupoEmpaque = 1, NumIdConceptoEmpaque = 6, NumCantidadEmpaques = 2 });
            var joining = new MovimientoBase { GrupoEmpaque = 1, NumIdConcepto = 3 };
            // docA's lines carry packaging 5 and 6. docB's first line carries 9 with 4 packages,
            // and the joining line carries no packaging.
            var docB = NewDoc(behavior, new MovimientoBase { GrupoEmpaque = 1, NumIdConceptoEmpaque = 9, NumCantidadEmpaques = 4 }, joining);

            // Left pending and only awaited after the gate opens.
            var spreading = EngineFuncs.ValidarCantidadPorEmpaque(docA, boxA);
            // Awaited before the gate opens, so docB's handling of the joining line has to finish
            // without waiting on line validation.
            await EngineFuncs.ValidarCantidadPorEmpaque(docB, joining);
            behavior.Gate.SetResult(new EstadoProceso());
            await spreading;

            // The joining line takes docB's packaging 9 and count 4, never docA's values.
            Assert.Equal(9m, joining.NumIdConceptoEmpaque);
            Assert.Equal(4m, joining.NumCantidadEmpaques);
        }
    }
}
