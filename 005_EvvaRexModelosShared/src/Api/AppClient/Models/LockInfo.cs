/*
 * Multi-user record lock model exchanged as JSON. It names the locked entity, when the lock was
 * taken and when it expires, where and for whom it is held, and the owning instance. Properties
 * map to same-named JSON keys, and the constructor only copies its optional arguments.
 */
namespace EvvaRex.Modelos.Shared.Api.AppClient.Models
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Clase que representa la información de un registro de multiusuario bloqueo de
    /// registro
    /// </summary>
    public class LockInfo
    {
        /// <summary>
        /// Initializes a new instance of the LockInfo class.
        /// </summary>
        public LockInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the LockInfo class.
        /// </summary>
        public LockInfo(string idEntidad = default(string), DateTime? lockedDate = default(DateTime?), DateTime? lockExpiration = default(DateTime?), string lockedFrom = default(string), string lockedFor = default(string), string instanceGuid = default(string), bool? isReadOnly = default(bool?), bool? dontHandleOnPropertyChanged = default(bool?), bool? handlingMessage = default(bool?), IList<string> fieldsToIgnoreINPC = default(IList<string>))
        {
            IdEntidad = idEntidad;
            LockedDate = lockedDate;
            LockExpiration = lockExpiration;
            LockedFrom = lockedFrom;
            LockedFor = lockedFor;
            InstanceGuid = instanceGuid;
            IsReadOnly = isReadOnly;
            DontHandleOnPropertyChanged = dontHandleOnPropertyChanged;
            HandlingMessage = handlingMessage;
            FieldsToIgnoreINPC = fieldsToIgnoreINPC;
        }

        [JsonProperty(PropertyName = "IdEntidad")]
        public string IdEntidad { get; set; }

        /// <summary>
        /// Both timestamps are nullable. Nothing in this class compares them or checks that
        /// LockExpiration comes after LockedDate.
        /// </summary>
        [JsonProperty(PropertyName = "LockedDate")]
        public DateTime? LockedDate { get; set; }

        [JsonProperty(PropertyName = "LockExpiration")]
        public DateTime? LockExpiration { get; set; }

        [JsonProperty(PropertyName = "LockedFrom")]
        public string LockedFrom { get; set; }

        [JsonProperty(PropertyName = "LockedFor")]
        public string LockedFor { get; set; }

        /// <summary>
        /// InstanceGuid is a plain string rather than a System.Guid, so its format is not checked
        /// on deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "InstanceGuid")]
        public string InstanceGuid { get; set; }

        [JsonProperty(PropertyName = "IsReadOnly")]
        public bool? IsReadOnly { get; set; }

        /// <summary>
        /// These last three members repeat the trailing three of InfoEstado, with the same JSON
        /// names.
        /// </summary>
        [JsonProperty(PropertyName = "DontHandleOnPropertyChanged")]
        public bool? DontHandleOnPropertyChanged { get; set; }

        [JsonProperty(PropertyName = "HandlingMessage")]
        public bool? HandlingMessage { get; set; }

        [JsonProperty(PropertyName = "FieldsToIgnoreINPC")]
        public IList<string> FieldsToIgnoreINPC { get; set; }

    }
}
