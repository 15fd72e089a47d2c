namespace EvvaRex.Modelos.Shared.ApiCustCare
{
    using Modelos.Shared.Base;
    using Newtonsoft.Json;
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class SystemUser
    {
        [JsonProperty("dontHandleOnPropertyChanged", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? DontHandleOnPropertyChanged { get; set; }
    
        [JsonProperty("handlingMessage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? HandlingMessage { get; set; }
    
        [JsonProperty("fieldsToIgnoreINPC", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> FieldsToIgnoreINPC { get; set; }
    
        [JsonProperty("performingDbOperation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? PerformingDbOperation { get; set; }
    
        [JsonProperty("estadoValidar", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public EstadoProceso EstadoValidar { get; set; }
    
        [JsonProperty("isValid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsValid { get; set; }
    
        [JsonProperty("actualizandoGui", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? ActualizandoGui { get; set; }
    
        [JsonProperty("validando", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Validando { get; set; }
    
        [JsonProperty("fieldsToRefresh", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> FieldsToRefresh { get; set; }
    
        [JsonProperty("ticketId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? TicketId { get; set; }
    
        [JsonProperty("tickets", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<AuthorizeRequest> Tickets { get; set; }
    
        [JsonProperty("originalData", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OriginalData { get; set; }
    
        [JsonProperty("securableBaseType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SecurableBaseType { get; set; }
    
        [JsonProperty("dna", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Enums.DnaElements? Dna { get; set; }
    
        [JsonProperty("tieneInconsistencias", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? TieneInconsistencias { get; set; }
    
        [JsonProperty("fieldsToUpdate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> FieldsToUpdate { get; set; }
    
        [JsonProperty("lockInfo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public LockInfo LockInfo { get; set; }
    
        [JsonProperty("isLocked", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsLocked { get; set; }
    
        [JsonProperty("isReadOnly", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsReadOnly { get; set; }
    
        [JsonProperty("context", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public object Context { get; set; }
    
        [JsonProperty("colorBrush", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public object ColorBrush { get; set; }
    
        [JsonProperty("isSelected", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsSelected { get; set; }
    
        [JsonProperty("__Estado", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public EstadoControlable? __Estado { get; set; }
    
        [JsonProperty("lockPropertyChanged", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? LockPropertyChanged { get; set; }
    
        [JsonProperty("ocupado", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Ocupado { get; set; }
    
        [JsonProperty("colorKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ColorKey { get; set; }
    
        [JsonProperty("colSpan", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? ColSpan { get; set; }
    
        [JsonProperty("rowSpan", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? RowSpan { get; set; }
    
        [JsonProperty("recordTag", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RecordTag? RecordTag { get; set; }
    
        [JsonProperty("myGuid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MyGuid { get; set; }
    
        [JsonProperty("myTabGuid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MyTabGuid { get; set; }
    
        [JsonProperty("modificado", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Modificado { get; set; }
    
        [JsonProperty("lastPropertyChangedName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LastPropertyChangedName { get; set; }
    
        [JsonProperty("userId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UserId { get; set; }
    
        [JsonProperty("userName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UserName { get; set; }
    
        [JsonProperty("color", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Color { get; set; }
    
        [JsonProperty("b64Imagen", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string B64Imagen { get; set; }
    
        [JsonProperty("idTercero", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? IdTercero { get; set; }
    
        [JsonProperty("recordarClaveEnSesion", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? RecordarClaveEnSesion { get; set; }
    
        [JsonProperty("password", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Password { get; set; }
    
        [JsonProperty("supervisorName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SupervisorName { get; set; }
    }
}
