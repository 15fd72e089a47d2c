using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// Certificate of one device (endpoint): whether the customer is authorized, until when, and
    /// the addresses, servers and databases the device works with.
    /// </summary>
    public class LicencingDeviceCertificate : BaseModel
    {
        public string NombreDelCliente { get; set; }
        public bool ClienteAutorizado { get; set; }
        public DateTime FechaExpira { get; set; }
        public string DeviceToken { get; set; }
        public string OwnerKey { get; set; }
        public string CryptToken { get; set; }
        public bool MustCrypt { get; set; }
        public string CloudServicesUrl { get; set; }
        public string LocalServicesUrl { get; set; }
        public string LocalHostUrl { get; set; }
        public bool LocalModeAllowed { get; set; }
        public EvvaRex_SoaEndPoints EndPointInfo { get; set; }
        public string LocalServer { get; set; }
        public string DatabaseName { get; set; }
        public string DatabaseNameFiles { get; set; }
        public string RemoteServer { get; set; }
        public string RemoteDatabaseName { get; set; }
        public string RemoteDatabaseNameFiles { get; set; }
    }
}
