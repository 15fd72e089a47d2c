using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Diagnostics;

namespace EvvaRex.BussinessObjects.Behaviors
{
    /// <summary>
    /// The engine's behaviour of a document: a changed line field runs the steps of the first line
    /// concept that matches the line (by AccessOrder) that watch the field, then the line is saved;
    /// a changed header field runs the steps that watch it in every header concept that matches the
    /// document, then the header field is saved; a cash line runs its validation set.
    /// </summary>
    public class BehaviorBase : BaseModelPrimario, IEngineBehavior
    {
        static readonly MovimientoBase detFields = new MovimientoBase();
        static readonly Merlin_MovimientoDocumentosFacturacion_Enc encFields = new Merlin_MovimientoDocumentosFacturacion_Enc();

        public IValidateDetBehavior DetBehavior { get; set; }
        public IValidateEncBehavior EncBehavior { get; set; }
        public List<ValidationItem<EngineDocument, Merlin_Movimientos_Caja>> DetCajaBehavior { get; set; }
        public MovimientoBase DetFieldsDefinition => detFields;
        public Merlin_MovimientoDocumentosFacturacion_Enc EncFieldsDefinition => encFields;
        public bool ActualizandoGui { get; set; }
        /// <summary>
        /// Whether lines carry their purchase cost; a behaviour may turn it off.
        /// </summary>
        public bool ManejaCostos { get; set; } = true;

        /// <summary>
        /// Every field a line or header step watches.
        /// </summary>
        public List<string> GetControlledFields()
            => (DetBehavior?.IConcepts ?? new List<IEngineDetailConcept>()).SelectMany(c => c.ValidationSet.SelectMany(v => v.Fields))
                .Concat((EncBehavior?.IConcepts ?? new List<IEngineHeaderConcept>()).SelectMany(c => c.ValidationSet.SelectMany(v => v.Fields)))
                .Distinct().ToList();

        public async Task<EstadoProceso> JustValidateDet(EngineDocument doc, IDetalleMovimiento detalle, List<ValidateSetElementDet> vldSet, string field)
        {
            foreach (var step in vldSet.OrderBy(v => v.Order))
            {
                var reloj = Stopwatch.StartNew();
                if (step.Func != null)
                    await step.Func(doc, detalle);
                else
                    step.Action?.Invoke(doc, detalle);
                step.RunTime = reloj.Elapsed.TotalMilliseconds;
            }
            return detalle.EstadoValidar;
        }

        /// <summary>
        /// With no field every step of the concept runs (a new or reloaded line); a new line is then
        /// inserted, a stored one is saved only for a named field.
        /// </summary>
        public async Task<EstadoProceso> ValidateDet(EngineDocument document, IDetalleMovimiento detalle, string field = null)
        {
            if (ActualizandoGui || detalle.Validando)
                return detalle.EstadoValidar;
            var concept = DetBehavior?.IConcepts?.OrderBy(c => c.AccessOrder).FirstOrDefault(c => c.Match(detalle));
            if (concept == null)
                return detalle.EstadoValidar;
            detalle.Validando = true;
            try
            {
                var steps = concept.ValidationSet.Where(v => field == null || v.Fields.Contains(field) || v.Fields.Contains(VldConstants.ValidateAll)).ToList();
                await JustValidateDet(document, detalle, steps, field);
            }
            finally
            {
                detalle.Validando = false;
            }
            if (field != null || detalle.NumIdTransaccion == 0)
                await EngineFuncs.SaveDet(document, detalle, field);
            return detalle.EstadoValidar;
        }

        public Task ValidateDetCaja(EngineDocument document, Merlin_Movimientos_Caja detalle, string field = null)
            => VldFuncs.ValidateObject(document, detalle, DetCajaBehavior ?? new List<ValidationItem<EngineDocument, Merlin_Movimientos_Caja>>(), field, document.Context);

        public Task<EstadoProceso> ValidateEnc(object sender, EngineDocument document, string field = null)
            => BatchValidateEnc(sender, document, field == null ? null : new List<string> { field });

        /// <summary>
        /// Runs each header step once, in order, when it watches one of the fields (all steps when
        /// fields is null), then writes the fields to the stored header of a document that may be
        /// changed.
        /// </summary>
        public async Task<EstadoProceso> BatchValidateEnc(object sender, EngineDocument document, List<string> fields)
        {
            if (ActualizandoGui)
                return document.Header.EstadoValidar;
            var steps = (EncBehavior?.IConcepts ?? new List<IEngineHeaderConcept>()).Where(c => c.Match(document))
                .SelectMany(c => c.ValidationSet)
                .Where(v => fields == null || v.Fields.Contains(VldConstants.ValidateAll) || v.Fields.Intersect(fields).Any())
                .OrderBy(v => v.Order).ToList();
            foreach (var step in steps)
            {
                var reloj = Stopwatch.StartNew();
                step.LastExecutionDate = DateTime.Now;
                try
                {
                    if (step.Func != null)
                        await step.Func(document);
                    else
                        step.Action?.Invoke(document);
                }
                catch (Exception ex)
                {
                    step.LastException = ex;
                    document.Header.EstadoValidar.AddInconsistencia("", $"BehaviorBase.ValidateEnc({step.MethodName})", ex);
                }
                step.ExecutionTime = reloj.Elapsed.TotalMilliseconds;
            }
            if (fields != null && sender is BaseModel header && document.CanBeModified && !document.Loading && document.Context != null)
                await SaveEnc(header, document, fields);
            return document.Header.EstadoValidar;
        }

        static async Task SaveEnc(BaseModel header, EngineDocument document, List<string> fields)
        {
            var campos = fields.Concat(header == document.Header ? document.FieldsToUpdateHeader : new List<string>())
                .Where(f => header.GetType().GetProperty(f) != null).Distinct().ToList();
            if (campos.Count == 0) return;
            try
            {
                using (var dpCx = Cx.Clone(document.Context))
                    await dpCx.UpdateAsync(header, campos, null, header.GetType());
                if (header == document.Header)
                    document.FieldsToUpdateHeader.Clear();
            }
            catch (Exception ex)
            {
                document.Header.EstadoValidar.AddInconsistencia("", "BehaviorBase.SaveEnc()", ex);
            }
        }
    }
}
