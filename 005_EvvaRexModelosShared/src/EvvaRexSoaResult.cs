/*
 * Wraps the outcome of a service call: a raw payload in Result plus validation state held in
 * EstadoValidar. Callers read the payload back as a typed object, either through Json.NET directly
 * or through Zipper.FromZJson. The error methods only forward to EstadoValidar, so all validation
 * state lives in that one EstadoProceso instance.
 */
namespace EvvaRex.Modelos.Shared
{
    using Base;
    
    using System.Collections.Generic;
    
    using Newtonsoft.Json;

    public class EvvaRexSoaResult : IValidable
    {
        public EstadoProceso EstadoValidar { get; set; } = new EstadoProceso();

        public bool Ocupado { get; set; }

        public object Result { get; set; }

        /// <summary>
        /// The setter discards assignments, so validity comes only from EstadoValidar; if
        /// EstadoValidar is null, a fresh EstadoProceso is read instead, so null counts as valid.
        /// </summary>
        public bool IsValid { get => !(EstadoValidar ?? new EstadoProceso()).TieneInconsistencias; set { } }
        public bool ActualizandoGui { get; set; }
        public List<string> FieldsToRefresh { get; set; }
        public List<string> FieldsToUpdate { get; set; }
        public List<string> StaleFields { get; set; }
        public string LastPropertyChangedName { get; set; }
        public bool Validando { get; set; }
        public decimal TicketId { get; set; }

        public T GetNonZippedResult<T>()
        {
            // The cast needs Result to hold a string; any other non-null object throws
            // InvalidCastException before deserialization starts.
            return JsonConvert.DeserializeObject<T>((string)Result);
        }

        public T GetResult<T>()
        {
            // Use this reader only when Result was stored in the form Zipper expects; plain JSON
            // goes through GetNonZippedResult.
            return Zipper.FromZJson<T>((string)Result);
        }

        public void HandleError(bool expresion, Error error, object[] formatParms = null, TipoInconsistencia tipo = TipoInconsistencia.Inconsistencia, MerlinTaskInfo[] taskInfo = null, bool removeByCode = false, string grupo = "", System.Exception exception = null)
        {
            // Unlike IsValid and NoTieneInconsistencias, the forwarding methods have no null
            // fallback, so EstadoValidar must be non-null when they are called.
            EstadoValidar.HandleError(expresion, error, formatParms, tipo, taskInfo, removeByCode, grupo, exception);
        }

        public bool HasError(Error error)
        {
            return EstadoValidar.HasError(error);
        }

        public bool HasOnlyThisErrors(List<Error> errors)
        {
            return EstadoValidar.HasOnlyThisErrors(errors);
        }

        public bool NoTieneInconsistencias => !(EstadoValidar ?? new EstadoProceso()).TieneInconsistencias;
    }
}
