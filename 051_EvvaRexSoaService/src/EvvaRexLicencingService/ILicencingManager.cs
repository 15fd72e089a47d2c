/*
 * Declares the client-side contract for a remote licensing service. One operation reports a
 * subscription state from an identification and an encrypted customer payload. The other returns a
 * certificate for an identification, with a local-mode flag. Each operation has a blocking form
 * and a Task-returning form with the same action names, so both send the same message.
 */
namespace EvvaRex.Soa.Service.EvvaRexLicencingService {
    using EvvaRex.Soa.Service.EvvaRexLicencingService;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="EvvaRexLicencingService.ILicencingManager")]
    public interface ILicencingManager {
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicencingManager/CheckSuscriptionSatate", ReplyAction="http://tempuri.org/ILicencingManager/CheckSuscriptionSatateResponse")]
        string CheckSuscriptionSatate(string identificacion, string cryptedCustomerInfo);
        
        /// <summary>
        /// This form shares Action and ReplyAction with the blocking form above, so the two must be
        /// changed together to keep mapping to the same message.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicencingManager/CheckSuscriptionSatate", ReplyAction="http://tempuri.org/ILicencingManager/CheckSuscriptionSatateResponse")]
        System.Threading.Tasks.Task<string> CheckSuscriptionSatateAsync(string identificacion, string cryptedCustomerInfo);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicencingManager/GetCertificate", ReplyAction="http://tempuri.org/ILicencingManager/GetCertificateResponse")]
        string GetCertificate(string identificacion, bool localMode);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicencingManager/GetCertificate", ReplyAction="http://tempuri.org/ILicencingManager/GetCertificateResponse")]
        System.Threading.Tasks.Task<string> GetCertificateAsync(string identificacion, bool localMode);
    }
}
