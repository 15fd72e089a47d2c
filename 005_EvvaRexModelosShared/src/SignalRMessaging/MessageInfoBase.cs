/*
 * Carries the routing data for one SignalR message: its type, a key object, the sender, the
 * target, and an optional target user name. Five of the six properties are backing-field
 * properties assigned through BaseModel's SetProperty. Source is a plain auto-property and does
 * not go through SetProperty. The parameterless constructor leaves every value at its default. The
 * two other constructors differ only in whether they set TargetUserName.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Code;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.SignalRMessaging
{
    public class MessageInfoBase : BaseModel, IMessageInfo
    {
        public MessageInfoBase()
        {

        }
        public MessageInfoBase(MessageType messageType, object messageKey, string messageSender, string messageTarget)
        {
            MessageType = messageType;
            MessageKey = messageKey;
            MessageSender = messageSender;
            MessageTarget = messageTarget;
        }

        /// <summary>
        /// Matches the four-argument constructor but also sets TargetUserName, which otherwise
        /// stays null.
        /// </summary>
        public MessageInfoBase(MessageType messageType, object messageKey, string messageSender, string messageTarget, string targetUsername)
        {
            MessageType = messageType;
            MessageKey = messageKey;
            MessageSender = messageSender;
            MessageTarget = messageTarget;
            TargetUserName = targetUsername;
        }

        private MessageType _MessageType;
        public MessageType MessageType
        {
            get { return _MessageType; }
            set { SetProperty(ref _MessageType, value); }
        }

        private object _MessageKey;
        public object MessageKey
        {
            get { return _MessageKey; }
            set { SetProperty(ref _MessageKey, value); }
        }

        private string _MessageSender;
        public string MessageSender
        {
            get { return _MessageSender; }
            set { SetProperty(ref _MessageSender, value); }
        }

        private string _MessageTarget;
        public String MessageTarget
        {
            get { return _MessageTarget; }
            set { SetProperty(ref _MessageTarget, value); }
        }

        private string _TargetUserName;
        public string TargetUserName
        {
            get { return _TargetUserName; }
            set { SetProperty(ref _TargetUserName, value); }
        }
        /// <summary>
        /// Unlike the properties above, this is a plain auto-property. Assigning it does not go
        /// through SetProperty.
        /// </summary>
        public SignalRSource Source { get; set; }
    }
}
