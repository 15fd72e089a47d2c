using System;
using EvvaRex.Modelos.Shared.Code;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.SignalRMessaging
{
    /// <summary>
    /// A message received from the notifications hub: its type, its MessageInfoBase as zipped JSON, and the
    /// source that sent it.
    /// </summary>
    public class SignalREventArgs : EventArgs
    {
        public MessageType MessageType { get; set; }
        public string MessageInfo { get; set; }
        public SignalRSource Source { get; set; }
    }
}
