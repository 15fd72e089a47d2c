namespace EvvaRex.Modelos.Transaccional.Messaging
{
    using System.Threading.Tasks;

    using EvvaRex.Modelos.Shared.Enums;
    using EvvaRex.Tools.Dapper;

    /// <summary>
    /// The messenger of this layer: registrations and typed sends are those of the shared
    /// messenger; a GenericMessage goes to the recipients registered under its event type or
    /// token. Messages are delivered in this process only.
    /// </summary>
    public class Messenger : Shared.Base.Messaging.Messenger, IMessenger
    {
        private static readonly System.Lazy<Messenger> _default = new System.Lazy<Messenger>(() => new Messenger());

        public static new Messenger Default => _default.Value;

        public void Send(GenericMessage message, MsgEventTypes msgEvtType, DifundirAOtrasSessiones difundir, DapperContext context = null)
        {
            Send(message, (object)msgEvtType);
        }

        public Task SendAsync(GenericMessage message, MsgEventTypes msgEvtType, DifundirAOtrasSessiones difundir, DapperContext context)
        {
            return Task.Run(() => Send(message, msgEvtType, difundir, context));
        }

        public void Send(GenericMessage message, string token, DifundirAOtrasSessiones Difundir, DapperContext context)
        {
            Send(message, (object)token);
        }
    }
}
