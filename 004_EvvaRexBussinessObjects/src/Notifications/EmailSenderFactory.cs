/*
 * Creates a BaseEmailSender subtype through its parameterless constructor and attaches the given
 * DapperContext.
 */
namespace EvvaRex.BussinessObjects.Notifications
{
    public static class EmailSenderFactory
    {
        public static T CreateEmailSender<T>(Tools.Dapper.DapperContext context) where T : BaseEmailSender, new()
        {
            var sender = new T();
            sender.Context = context;
            return sender;
        }
    }
}
