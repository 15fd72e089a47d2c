using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EvvaRex.Modelos.Shared.CentroDeNotificaciones
{
    /// <summary>
    /// A notification of the notification centre. It is stored as ZJson in the Tarea of its
    /// Merlin_Tasks row; RelatedTask and Context (the DapperContext it is saved with) travel with it
    /// in memory only, and the callers clear them before saving.
    /// </summary>
    public class NotificationInfo : BaseModel
    {
        private Notification _ProccessId;
        private object _NotificactionKey;
        private object _NotificactionKeyAlias;
        private NCType _Type;
        private NCProccessStatus _Status;
        private NotificationProfile _Target;
        private NCNotificationState _NotificationStatus;
        private string _Title;
        private string _Description;
        private string _UserName;
        private DateTime _EmitedDate;
        private DateTime _FechaUltimaActualizacion;
        private DateTime _LastExceutedDate;
        private int _AttemptsCounter;
        private int _Counter;
        private int _RetryTime;
        private string _WorkerId;
        private bool _ToDelete;
        private string _Stamp;
        private object _Estados;
        private List<ExecutionInfo> _ExecutionInfo;

        public Notification ProccessId { get => _ProccessId; set => SetProperty(ref _ProccessId, value); }

        /// <summary>
        /// Key of the notification within its ProccessId; together they give the task id.
        /// </summary>
        public object NotificactionKey { get => _NotificactionKey; set => SetProperty(ref _NotificactionKey, value); }

        public object NotificactionKeyAlias { get => _NotificactionKeyAlias; set => SetProperty(ref _NotificactionKeyAlias, value); }

        public NCType Type { get => _Type; set => SetProperty(ref _Type, value); }

        public NCProccessStatus Status { get => _Status; set => SetProperty(ref _Status, value); }

        public NotificationProfile Target { get => _Target; set => SetProperty(ref _Target, value); }

        public NCNotificationState NotificationStatus { get => _NotificationStatus; set => SetProperty(ref _NotificationStatus, value); }

        public string Title { get => _Title; set => SetProperty(ref _Title, value); }

        public string Description { get => _Description; set => SetProperty(ref _Description, value); }

        public string UserName { get => _UserName; set => SetProperty(ref _UserName, value); }

        public DateTime EmitedDate { get => _EmitedDate; set => SetProperty(ref _EmitedDate, value); }

        public DateTime FechaUltimaActualizacion { get => _FechaUltimaActualizacion; set => SetProperty(ref _FechaUltimaActualizacion, value); }

        public DateTime LastExceutedDate { get => _LastExceutedDate; set => SetProperty(ref _LastExceutedDate, value); }

        public int AttemptsCounter { get => _AttemptsCounter; set => SetProperty(ref _AttemptsCounter, value); }

        public int Counter { get => _Counter; set => SetProperty(ref _Counter, value); }

        /// <summary>
        /// Milliseconds after FechaUltimaActualizacion before the worker takes the task again.
        /// </summary>
        public int RetryTime { get => _RetryTime; set => SetProperty(ref _RetryTime, value); }

        public string WorkerId { get => _WorkerId; set => SetProperty(ref _WorkerId, value); }

        public bool ToDelete { get => _ToDelete; set => SetProperty(ref _ToDelete, value); }

        public string Stamp { get => _Stamp; set => SetProperty(ref _Stamp, value); }

        /// <summary>
        /// Free state of the commands, written by the process that owns the notification.
        /// </summary>
        public object Estados { get => _Estados; set => SetProperty(ref _Estados, value); }

        public List<ExecutionInfo> ExecutionInfo { get => _ExecutionInfo; set => SetProperty(ref _ExecutionInfo, value); }

        /// <summary>
        /// The Merlin_Tasks row the notification is stored in.
        /// </summary>
        public object RelatedTask { get; set; }

        /// <summary>
        /// The commands' link back to their notification is not part of the stored JSON, so it is
        /// set again once the notification is read.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            ExecutionInfo?.ForEach(x => x.Notification = this);
        }

        private Advertencia _Advertencia;

        /// <summary>A warning the process attaches to its notification, shown with its result.</summary>
        public Advertencia Advertencia { get => _Advertencia; set => SetProperty(ref _Advertencia, value); }

        /// <summary>The emission date as shown in the notification's texts.</summary>
        public string DateString => EmitedDate.ToString("yyyy-MM-dd HH:mm:ss");
    }
}
