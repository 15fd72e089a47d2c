namespace DefaultMessenger
{
    using EvvaRex.Modelos.Shared.Enums;
    using EvvaRex.Modelos.Transaccional;
    using EvvaRex.Tools.Dapper;

    /// <summary>
    /// Static entry to the default messenger of EvvaRex.Modelos.Transaccional.Messaging, as
    /// DefaultMessenger.Messenger.Send(...) is called.
    /// </summary>
    public static class Messenger
    {
        public static void Send(GenericMessage message, MsgEventTypes msgEvtType, DifundirAOtrasSessiones difundir = DifundirAOtrasSessiones.No, DapperContext context = null)
        {
            EvvaRex.Modelos.Transaccional.Messaging.Messenger.Default.Send(message, msgEvtType, difundir, context);
        }
    }
}
