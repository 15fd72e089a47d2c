/*
 * Carries two settable strings, Server and Database, with no defaults or checks.
 */
namespace EvvaRex.Modelos.Shared.Domilink
{
    public class DomilinkParameters
    {
        public string Server { get; set; }

        public string Database { get; set; }
    }
}
