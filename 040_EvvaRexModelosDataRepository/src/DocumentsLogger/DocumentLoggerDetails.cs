using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.DataRepository.DocumentsLogger
{
    /// <summary>
    /// Describes one document change event, including its origin and the version text before and
    /// after the change.
    /// </summary>
    public class DocumentLoggerDetails
    {
        /// <summary>
        /// Description  of the event
        /// </summary>
        public string EventType { get; set; }
        /// <summary>
        /// Origen of the change
        /// </summary>
        public OrigenDelMovimiento OrigenMov { get; set; }
        /// <summary>
        /// New document version
        /// </summary>
        public string VersionActual { get; set; }
        /// <summary>
        /// Version  of the document before the change
        /// </summary>
        public string VersionAnterior { get; set; }
    }


     
}
