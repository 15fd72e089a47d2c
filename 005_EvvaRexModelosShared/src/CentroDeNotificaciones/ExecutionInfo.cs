using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.CentroDeNotificaciones
{
    /// <summary>
    /// A command offered by a notification: the operation, the task it puts (OperationKey with
    /// Parameters) or the API parameters it sends, and how its button looks.
    /// </summary>
    public class ExecutionInfo
    {
        public ExecutionInfo(NotificationInfo notification)
        {
            Notification = notification;
        }

        /// <summary>
        /// The notification that offers the command; its validation state receives the errors of
        /// the command.
        /// </summary>
        [JsonIgnore]
        public NotificationInfo Notification { get; set; }

        public NCOperations Operation { get; set; }

        public string OperationKey { get; set; }

        public string[] Parameters { get; set; }

        public ApiGenericModel ApiParms { get; set; }

        public string Label { get; set; }

        public string Asset { get; set; }

        public int Index { get; set; }

        public CommandState CommandState { get; set; }
    }
}
