/*
 * Declares a contract with a subscription state check, taking an identification and encrypted
 * customer data, and a greeting call taking credentials.
 */
using EvvaRex.Common.Enums;
using System.ServiceModel;
using System.Threading.Tasks;

namespace EvvaRex.Soa.Service
{
    [ServiceContract]
    public interface IGestor
    {
        [OperationContract]
        Task<string> VerificarEstadoSuscripcionServicio(string identificacion, string cryptedCustomerInfo);

        [OperationContract]
        Task<string> WellCome(string creds);
    }
}
