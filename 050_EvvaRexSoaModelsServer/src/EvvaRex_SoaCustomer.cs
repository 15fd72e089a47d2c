/*
 * Holds one customer record as loaded by the context: identity, remote and local database and
 * service settings, tokens, a mail address and a count, plus the customer's endpoints. Every
 * setter hands its backing field by reference to the base class's SetProperty, so any change logic
 * lives there, not here. The endpoint collection, together with each endpoint's CustomerId and
 * back-reference, forms a one-to-many link that Entity Framework resolves.
 */
namespace EvvaRex.Soa.Models.Server
{
    using EvvaRex.Modelos.Shared.Base;
    using System.Collections.Generic;
    
    public class EvvaRex_SoaCustomer: BaseModel
    {
        /// <summary>
        /// Kept as decimal to match EvvaRex_SoaEndPoints.CustomerId; the two must stay the same
        /// type for the association between them to map.
        /// </summary>
        private decimal _customerId;
        public decimal CustomerId
        {
            get { return _customerId; }
            set { SetProperty(ref _customerId, value); }
        }
        private string _identification;
        public string Identification
        {
            get { return _identification; }
            set { SetProperty(ref _identification, value); }
        }
        
        private string _name;
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        /// <summary>
        /// Stored as a whole string next to the separate Server and Catalog fields; nothing in this
        /// class derives one from the others, so they can disagree.
        /// </summary>
        private string _serverConnectionString;
        public string ServerConnectionString
        {
            get { return _serverConnectionString; }
            set { SetProperty(ref _serverConnectionString, value); }
        }

        private string _serverToken;
        public string ServerToken
        {
            get { return _serverToken; }
            set { SetProperty(ref _serverToken, value); }
        }

        private bool _isActive;
        public bool IsActive
        {
            get { return _isActive; }
            set { SetProperty(ref _isActive, value); }
        }

        private string _cryptToken;
        public string CryptToken
        {
            get { return _cryptToken; }
            set { SetProperty(ref _cryptToken, value); }
        }
        private bool _mustCrypt;
        public bool MustCrypt
        {
            get { return _mustCrypt; }
            set { SetProperty(ref _mustCrypt, value); }
        }

        private string _server;
        public string Server
        {
            get { return _server; }
            set { SetProperty(ref _server, value); }
        }
        
        private string _catalog;
        public string Catalog
        {
            get { return _catalog; }
            set { SetProperty(ref _catalog, value); }
        }

        private string _catalogFIles;
        public string CatalogFIles
        {
            get { return _catalogFIles; }
            set { SetProperty(ref _catalogFIles, value); }
        }
        /// <summary>
        /// Only a stored flag; this class does not consult it when the Local values are read or
        /// set.
        /// </summary>
        private bool _localModeAllowed;
        public bool LocalModeAllowed
        {
            get { return _localModeAllowed; }
            set { SetProperty(ref _localModeAllowed, value); }
        }

        private string _localServer;
        public string LocalServer
        {
            get { return _localServer; }
            set { SetProperty(ref _localServer, value); }
        }

        private string _localCatalog;
        public string LocalCatalog
        {
            get { return _localCatalog; }
            set { SetProperty(ref _localCatalog, value); }
        }

        private string _localCatalogFiles;
        public string LocalCatalogFiles
        {
            get { return _localCatalogFiles; }
            set { SetProperty(ref _localCatalogFiles, value); }
        }

        private string _localServicesUrl;
        public string LocalServicesUrl
        {
            get { return _localServicesUrl; }
            set { SetProperty(ref _localServicesUrl, value); }
        }

        private string _mail;
        public string Mail
        {
            get { return _mail; }
            set { SetProperty(ref _mail, value); }
        }

        /// <summary>
        /// A plain stored count; the class does not compute it from EvvaRex_SoaEndPoints or from
        /// anything else.
        /// </summary>
        private int _cantidadClientes;
        public int CantidadClientes
        {
            get { return _cantidadClientes; }
            set { SetProperty(ref _cantidadClientes, value); }
        }

        /// <summary>
        /// Virtual so Entity Framework can substitute a lazy-loading proxy; assigning null here
        /// replaces the collection the constructor created.
        /// </summary>
        private ICollection<EvvaRex_SoaEndPoints> _evvaRex_SoaEndPoints;
        public virtual ICollection<EvvaRex_SoaEndPoints> EvvaRex_SoaEndPoints
        {
            get { return _evvaRex_SoaEndPoints; }
            set { SetProperty(ref _evvaRex_SoaEndPoints, value); }
        }

        public EvvaRex_SoaCustomer()
        {
            // Gives every new instance an empty HashSet, assigned through the property so it also
            // passes through SetProperty, so endpoints can be added before the object is saved
            // without a null check.
            this.EvvaRex_SoaEndPoints = new HashSet<EvvaRex_SoaEndPoints>();
        }
    }
}
