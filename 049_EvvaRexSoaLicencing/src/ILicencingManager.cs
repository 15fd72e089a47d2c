/*
 * Declares a WCF service contract with two asynchronous operations, each taking string input and
 * returning a string result.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace EvvaRex.Soa.Licencing
{
    [ServiceContract]
    public interface ILicencingManager
    {
        [OperationContract]
        Task<string> CheckSuscriptionSatate(string customerInfo);

        [OperationContract]
        Task<string> GetCertificate(string identificacion, bool localMode);

    }
}
