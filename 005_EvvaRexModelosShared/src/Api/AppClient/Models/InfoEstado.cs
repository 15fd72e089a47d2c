/*
 * Status message model serialized with Newtonsoft.Json. It carries an origin, a description,
 * optional error code, type and group numbers, a timestamp, an attached task and loosely typed
 * payloads. Every property maps to a JSON key of the same name. The full constructor copies each
 * optional argument into its property, with no checks and no defaults beyond null.
 */
namespace EvvaRex.Modelos.Shared.Api.AppClient.Models
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Informacion de estado que se envía al cliente
    /// </summary>
    public class InfoEstado
    {
        /// <summary>
        /// Initializes a new instance of the InfoEstado class.
        /// </summary>
        public InfoEstado()
        {
        }

        /// <summary>
        /// Initializes a new instance of the InfoEstado class.
        /// </summary>
        public InfoEstado(string origen = default(string), string descripcion = default(string), object objeto = default(object), DateTime? fecha = default(DateTime?), int? errorCode = default(int?), int? tipo = default(int?), object exception = default(object), int? grupo = default(int?), MerlinTaskInfo task = default(MerlinTaskInfo), string grupoTexto = default(string), string exceptionText = default(string), int? contador = default(int?), object objetoRelacionado = default(object), bool? dontHandleOnPropertyChanged = default(bool?), bool? handlingMessage = default(bool?), IList<string> fieldsToIgnoreINPC = default(IList<string>))
        {
            // Assignment order has no effect here. The list passed as fieldsToIgnoreINPC is stored
            // as the same reference, so later changes the caller makes to that list show through
            // this instance.
            Origen = origen;
            Descripcion = descripcion;
            Objeto = objeto;
            Fecha = fecha;
            ErrorCode = errorCode;
            Tipo = tipo;
            Exception = exception;
            Grupo = grupo;
            Task = task;
            GrupoTexto = grupoTexto;
            ExceptionText = exceptionText;
            Contador = contador;
            ObjetoRelacionado = objetoRelacionado;
            DontHandleOnPropertyChanged = dontHandleOnPropertyChanged;
            HandlingMessage = handlingMessage;
            FieldsToIgnoreINPC = fieldsToIgnoreINPC;
        }

        [JsonProperty(PropertyName = "Origen")]
        public string Origen { get; set; }

        [JsonProperty(PropertyName = "Descripcion")]
        public string Descripcion { get; set; }

        /// <summary>
        /// Because it is typed as object, deserializing without type-name handling leaves
        /// Newtonsoft.Json to fill it with a JToken or primitive rather than the sender's class.
        /// The same holds for Exception and ObjetoRelacionado.
        /// </summary>
        [JsonProperty(PropertyName = "Objeto")]
        public object Objeto { get; set; }

        [JsonProperty(PropertyName = "Fecha")]
        public DateTime? Fecha { get; set; }

        [JsonProperty(PropertyName = "ErrorCode")]
        public int? ErrorCode { get; set; }

        [JsonProperty(PropertyName = "Tipo")]
        public int? Tipo { get; set; }

        [JsonProperty(PropertyName = "Exception")]
        public object Exception { get; set; }

        [JsonProperty(PropertyName = "Grupo")]
        public int? Grupo { get; set; }

        /// <summary>
        /// Nested MerlinTaskInfo with a task id and its string parameters; it stays null unless
        /// set.
        /// </summary>
        [JsonProperty(PropertyName = "Task")]
        public MerlinTaskInfo Task { get; set; }

        [JsonProperty(PropertyName = "GrupoTexto")]
        public string GrupoTexto { get; set; }

        /// <summary>
        /// With a private setter, only the constructor assigns it in code. Newtonsoft.Json can
        /// still fill it from JSON because the property carries JsonProperty.
        /// </summary>
        [JsonProperty(PropertyName = "ExceptionText")]
        public string ExceptionText { get; private set; }

        [JsonProperty(PropertyName = "Contador")]
        public int? Contador { get; set; }

        [JsonProperty(PropertyName = "ObjetoRelacionado")]
        public object ObjetoRelacionado { get; set; }

        [JsonProperty(PropertyName = "DontHandleOnPropertyChanged")]
        public bool? DontHandleOnPropertyChanged { get; set; }

        [JsonProperty(PropertyName = "HandlingMessage")]
        public bool? HandlingMessage { get; set; }

        [JsonProperty(PropertyName = "FieldsToIgnoreINPC")]
        public IList<string> FieldsToIgnoreINPC { get; set; }

    }
}
