using System.Collections.Generic;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Xunit;

namespace EvvaRex.Tests.Engine
{
    public class EngineDocumentApiTests
    {
        /// <summary>Records the line fields the document asks the business layer to validate.</summary>
        class Behavior : IEngineBehavior
        {
            public List<string> Det = new();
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
            public Task ValidateDetCaja(EngineDocument document, Merlin_Movimientos_Caja detalle, string field) => Task.CompletedTask;
            public Task<EstadoProceso> ValidateEnc(object sender, EngineDocument document, string field) => Task.FromResult(document.Header.EstadoValidar);
            public Task<EstadoProceso> BatchValidateEnc(object sender, EngineDocument document, List<string> fields) => Task.FromResult(document.Header.EstadoValidar);
        }

        [Fact]
        public async Task A_tip_line_is_added_then_priced_with_each_field_validated_once()
        {
            var behavior = new Behavior();
            var doc = new EngineDocument(new EngineConfig { Behavior = behavior, Module = Modules.VentasPos }, null)
            {
                Header = new Merlin_MovimientoDocumentosFacturacion_Enc { StrIdDocumento = "FV-1" },
                Detail = new AsyncObservableCollection<MovimientoBase>(),
                MovimientoCaja = new AsyncObservableCollection<Merlin_Movimientos_Caja>()
            };

            await doc.API.AgregarExtras.AgregarItem(doc, 0, 7m);
            var tip = await doc.API.AgregarExtras.AgregarItem(doc, 5, 99m);
            var first = await doc.API.AgregarExtras.AgregarItem(doc, 0, 3m);
            doc.API.Versionamiento.SetCantidad(doc, 2, 1, new VersionProcess());
            doc.API.Versionamiento.SetValorUnitario(doc, 2, 5000m, new VersionProcess());

            Assert.Same(first, doc.Detail[0]);
            Assert.Same(tip, doc.Detail[2]);
            Assert.Equal(99m, tip.NumIdConcepto);
            Assert.Equal(1m, tip.NumCantidadDigitada);
            Assert.Equal(5000m, tip.NumValorFacturacionDigitado);
            Assert.Equal(new string[] { null, null, null, nameof(MovimientoBase.NumCantidadDigitada), nameof(MovimientoBase.NumValorFacturacionDigitado) }, behavior.Det);
        }
    }
}
