using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Checks of the inventory entry/exit document (and of the documents built from it) beyond
        /// the default ones: the cost of an entry line, checked again when the item, the quantities,
        /// the movement type or the typed value change.
        /// </summary>
        private static void InsertarValidacionesEspeciales(EngineDocDefinition docDef)
        {
            docDef.Config.Behavior.DetBehavior.Concept(IConceptTypes.Reg).AddValidation(
                new System.Func<EngineDocument, IDetalleMovimiento, Task>(ValidarCostoEntradaInventario),
                docDef.Config.Behavior.DetFieldsDefinition.GetMemberNames(
                    x => new { x.NumIdConcepto, x.NumCantidadDigitada, x.NumCantidad, x.IntIdMovimientoInv, x.NumValorFacturacionDigitado }));
        }

        /// <summary>
        /// A line whose movement type enters stock outside sales (GetOmitirEstc) takes its cost
        /// from its own value rather than the calculated one: unit and total cost in pesos are set
        /// and a zero cost is an error unless the PermitirCostoCero parameter allows it.
        /// </summary>
        private static async Task ValidarCostoEntradaInventario(EngineDocument doc, IDetalleMovimiento det)
        {
            Merlin_INV_TipoMovimiento tipoMov = det.IntIdMovimientoInv == null
                ? null
                : await Cache.GetAsync<Merlin_INV_TipoMovimiento>(det.IntIdMovimientoInv, doc.Context);
            if (await GetOmitirEstc(doc, tipoMov))
                await ValidCostoItemIfNotBulkAsync(doc, det, bulkMode: false,
                    permitirCostoCero: await Cache.GetParmAsync<bool>("PermitirCostoCero", doc.Context));
        }

        /// <summary>
        /// The checks of the line's concept that watch the field (all of them with no field), run
        /// as ValidateDet runs them but without saving the line.
        /// </summary>
        public static Task<EstadoProceso> JustValidateDet(this IEngineBehavior behavior, EngineDocument doc, IDetalleMovimiento detalle, string field)
        {
            IEngineDetailConcept concept = behavior.DetBehavior?.IConcepts?.OrderBy(c => c.AccessOrder).FirstOrDefault(c => c.Match(detalle));
            if (concept == null)
                return Task.FromResult(detalle.EstadoValidar);
            List<ValidateSetElementDet> pasos = concept.ValidationSet
                .Where(v => field == null || v.Fields.Contains(field) || v.Fields.Contains(VldConstants.ValidateAll)).ToList();
            return behavior.JustValidateDet(doc, detalle, pasos, field);
        }

        /// <summary>
        /// Fills, once, the module lists that the special checks read and that no definition sets:
        /// the modules whose withholding returns take a fixed side (those GetNaturaleza knows) and
        /// the documents being applied in receivables (none yet).
        /// </summary>
        private static void RegistrarValidacionesEspeciales()
        {
            ModulosAfectadosDevRetenciones ??= new List<Modules>
            {
                Modules.ModificacionDocumentoVenta, Modules.ModificacionDocumentoCompra, Modules.ModificacionDocumentoAlquiler,
                Modules.AnulacionDocumentoVenta, Modules.AnulacionDocumentoCompra,
                Modules.NotasCredito, Modules.NotasDebito, Modules.ModificacionNotaDebito
            };
            DocumentosEnProcesoDeCartera ??= new List<string>();
        }
    }
}
