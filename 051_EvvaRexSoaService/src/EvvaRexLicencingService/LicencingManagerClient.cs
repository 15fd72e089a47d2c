/*
 * Each licensing call, blocking or task-based, is forwarded unchanged to the channel that
 * ClientBase opens for ILicencingManager, and the service's reply string is returned as is.
 */
namespace EvvaRex.Soa.Service.EvvaRexLicencingService {
    
    
    /// <summary>
    /// Client proxy of the licensing service (the generated part that was missing): each operation is
    /// sent over the channel of the endpoint that Web.config names for ILicencingManager.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ILicencingManagerChannel : ILicencingManager, global::System.ServiceModel.IClientChannel {
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LicencingManagerClient : global::System.ServiceModel.ClientBase<ILicencingManager>, ILicencingManager {
        
        /// <summary>
        /// ClientBase takes the endpoint from configuration, so construction fails when no single
        /// endpoint for the contract is configured.
        /// </summary>
        public LicencingManagerClient() {
        }
        
        /// <summary>
        /// Blocks until the service replies; faults and communication failures surface as
        /// exceptions from the channel.
        /// </summary>
        public string CheckSuscriptionSatate(string identificacion, string cryptedCustomerInfo) {
            return base.Channel.CheckSuscriptionSatate(identificacion, cryptedCustomerInfo);
        }
        
        /// <summary>
        /// The task completes when the reply arrives; awaiting it rethrows channel failures.
        /// </summary>
        public System.Threading.Tasks.Task<string> CheckSuscriptionSatateAsync(string identificacion, string cryptedCustomerInfo) {
            return base.Channel.CheckSuscriptionSatateAsync(identificacion, cryptedCustomerInfo);
        }
        
        /// <summary>
        /// localMode goes through unchanged, and the service alone decides what it selects.
        /// </summary>
        public string GetCertificate(string identificacion, bool localMode) {
            return base.Channel.GetCertificate(identificacion, localMode);
        }
        
        public System.Threading.Tasks.Task<string> GetCertificateAsync(string identificacion, bool localMode) {
            return base.Channel.GetCertificateAsync(identificacion, localMode);
        }
    }
}
