/*
 * Recipient contract: Register takes a name, and Listened receives a GenericMessage.
 */
namespace EvvaRex.Modelos.Transaccional
{
    public interface IMensajero
    {
        void Register(string oName);

        void Listened(GenericMessage msg);
    }
}
