using Newtonsoft.Json;

namespace EvvaRex.Modelos.DataRepository.DocumentsLogger
{
    /// <summary>
    /// One field-level change record; every value, including the date, is kept as text.
    /// </summary>
    public class AuditLog
    {
        /// <summary>
        /// Determines the field that was changed
        /// </summary>
        public string Field { get; set; }
        /// <summary>
        /// Value of the field before the modification
        /// </summary>
        public string OldValue { get; set; }
        /// <summary>
        /// value of the field after the modification
        /// </summary>
        public string NewValue { get; set; }
        /// <summary>
        /// Operation action : Add, Update, Delete, etc.
        /// </summary>
        public string Action { get; set; }
        /// <summary>
        /// User name
        /// </summary>
        public string ActionBy { get; set; }
        /// <summary>
        /// Timestamp
        /// </summary>
        public string ActionDate { get; set; }

        /// <summary>
        /// Type of the object the change applies to.
        /// </summary>
        public string ObjectType { get; set; }
    }
}
