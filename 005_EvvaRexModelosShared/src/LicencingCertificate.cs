using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// Licence of one customer on a services server: its connection, service addresses, the user
    /// that runs updates and the date after which it must be renewed.
    /// </summary>
    public class LicencingCertificate : BaseModel
    {
        public string CustomerId { get; set; }
        public DateTime FechaExpira { get; set; }
        public string ConnectionString { get; set; }
        public string ServerToken { get; set; }
        public string UpdateUser { get; set; }
        public string UpdatePassword { get; set; }
        public string ServiceCloudUrl { get; set; }
        public string ServiceLocalUrl { get; set; }
        /// <summary>
        /// The customer's registered mail, its mail settings, and its licensed modules (a JSON list of
        /// ModuleActivationReponse).
        /// </summary>
        public string RegisteredMail { get; set; }
        public string EmailSettings { get; set; }
        public string AdnLicencia { get; set; }
    }
}
