using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Tools.Dapper;
using System;

namespace EvvaRex.BussinessObjects.Notifications
{
    /// <summary>
    /// The session's general notification (Notification.GenericMessage), for messages that belong to no task,
    /// and the three kinds of message it shows.
    /// </summary>
    public static class GlobalLocalNotificationsExtensions
    {
        public static NotificationInfo GlobalLocalNotifications(this DapperContext context) => Notification.GenericMessage.Get(context);

        public static NotificationInfo Information(this NotificationInfo info, string text) => info.ChangeToEnded(text);

        public static NotificationInfo Warning(this NotificationInfo info, string text) => info.ChangeToEnded(text).AddCautionStamp();

        public static NotificationInfo Error(this NotificationInfo info, string text, Exception ex) => info.ChangeToError(text).AddInconsistences(ex);
    }
}
