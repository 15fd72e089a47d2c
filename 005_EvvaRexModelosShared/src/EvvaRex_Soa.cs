/*
 * Data models that derive from BaseModel and send almost every property setter through its
 * SetProperty, so whatever BaseModel does on a change applies the same way to each of those
 * properties. The customer record holds connection, server, catalog and local-mode settings, plus
 * two child collections: the DNA list and the extra database names. Both collections stay null
 * until a caller assigns them. The endpoint, logistic and update records follow the same pattern,
 * and the update record is the only one that creates its child collections up front. The two
 * classes at the end do not derive from BaseModel; they only group values for processing an order
 * and for reporting a failed call.
 */
using EvvaRex.Modelos.Shared.Api.AppClient;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// Holds one customer's settings for remote and local use. Server names, catalog names and
    /// file-catalog names come in two parallel sets: Server, Catalog and CatalogFIles, and
    /// LocalServer, LocalCatalog and LocalCatalogFiles. Nothing in the class checks that the two
    /// sets are filled consistently, so callers decide which set to read.
    /// </summary>
    public class EvvaRex_SoaCustomer : BaseModel
    {
        #region Propiedades ocultas
        
        /// <summary>
        /// Null until a caller assigns a list, so code that reads EvvaRex_SoaDNA must handle null
        /// as well as an empty list.
        /// </summary>
        private List<EvvaRex_SoaDNA> _EvvaRex_SoaDNA;

        /// <summary>
        /// This is decimal, not int. Customer_Id on the extra-database rows,
        /// EvvaRex_SoaEndPoints.CustomerId and ServerSharedWith use the same type, so their values
        /// compare without conversion.
        /// </summary>
        private decimal _customerId;

        private string _identification;

        private string _name;

        private string _serverConnectionString;

        private string _serverToken;

        private bool _isActive;

        private string _cryptToken;

        private bool _mustCrypt;

        private string _server;

        private string _catalog;

        private string _catalogFIles;

        private bool _localModeAllowed;

        private string _localServer;

        private string _localCatalog;

        private string _localCatalogFiles;

        private string _localServicesUrl;

        private string _localHostUrl;

        private string _mail;

        private int _cantidadClientes;

        private DateTime? _fechaLimiteMantenimiento;

        private string _localServicesFolder;

        private TimeSpan _bestTimeToUpdate;

        private string _ActivationCode;

        private string _CloudServicesUrl;

        private ICollection<EvvaRex_SoaCustomer_AditionalDataBases> _evvaRex_SoaCustomer_AditionalDataBases;

        private bool _archivos2020Convertidos;

        private decimal? _serverSharedWith;

        private bool _services2Migrated;

        private bool _internalUsePreserveLocalURL;
        

        #endregion

        #region Propiedades públicas

        /// <summary>
        /// Uses expression bodies but behaves like the other setters. Assigning a new list goes
        /// through SetProperty, while Add or Remove on the current list does not.
        /// </summary>
        public List<EvvaRex_SoaDNA> EvvaRex_SoaDNA
        {
            get => _EvvaRex_SoaDNA;
            set => SetProperty(ref _EvvaRex_SoaDNA, value);
        }

        public decimal CustomerId
        {
            get
            {
                return this._customerId;
            }
            set
            {
                SetProperty(ref this._customerId, value);
            }
        }

        public string Identification
        {
            get
            {
                return this._identification;
            }
            set
            {
                SetProperty(ref this._identification, value);
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                SetProperty(ref this._name, value);
            }
        }

        /// <summary>
        /// Stored apart from Server and Catalog. The class never builds one value from the others,
        /// so changing Server leaves this string unchanged, and the reverse is also true.
        /// </summary>
        public string ServerConnectionString
        {
            get
            {
                return this._serverConnectionString;
            }
            set
            {
                SetProperty(ref this._serverConnectionString, value);
            }
        }

        public string ServerToken
        {
            get
            {
                return this._serverToken;
            }
            set
            {
                SetProperty(ref this._serverToken, value);
            }
        }

        public bool IsActive
        {
            get
            {
                return this._isActive;
            }
            set
            {
                SetProperty(ref this._isActive, value);
            }
        }

        public string CryptToken
        {
            get
            {
                return this._cryptToken;
            }
            set
            {
                SetProperty(ref this._cryptToken, value);
            }
        }

        /// <summary>
        /// Only a stored flag next to CryptToken. No code here encrypts anything or checks that
        /// CryptToken is set when this flag is true.
        /// </summary>
        public bool MustCrypt
        {
            get
            {
                return this._mustCrypt;
            }
            set
            {
                SetProperty(ref this._mustCrypt, value);
            }
        }

        public string Server
        {
            get
            {
                return this._server;
            }
            set
            {
                SetProperty(ref this._server, value);
            }
        }

        public string Catalog
        {
            get
            {
                return this._catalog;

            }
            set
            {
                SetProperty(ref this._catalog, value);
            }
        }

        public string CatalogFIles
        {
            get
            {
                return this._catalogFIles;
            }
            set
            {
                SetProperty(ref this._catalogFIles, value);
            }
        }

        /// <summary>
        /// A stored flag only. The Local* properties below keep their values whether it is true or
        /// false.
        /// </summary>
        public bool LocalModeAllowed
        {
            get
            {
                return this._localModeAllowed;
            }
            set
            {
                SetProperty(ref this._localModeAllowed, value);
            }
        }

        public string LocalServer
        {
            get
            {
                return this._localServer;
            }
            set
            {
                SetProperty(ref this._localServer, value);
            }
        }

        public string LocalCatalog
        {
            get
            {
                return this._localCatalog;
            }
            set
            {
                SetProperty(ref this._localCatalog, value);
            }
        }

        public string LocalCatalogFiles
        {
            get
            {
                return this._localCatalogFiles;
            }
            set
            {
                SetProperty(ref this._localCatalogFiles, value);
            }
        }

        public string LocalServicesUrl
        {
            get
            {
                return this._localServicesUrl;
            }
            set
            {
                SetProperty(ref this._localServicesUrl, value);
            }
        }

        public string LocalHostUrl
        {
            get
            {
                return this._localHostUrl;
            }
            set
            {
                SetProperty(ref this._localHostUrl, value);
            }
        }

        public string Mail
        {
            get
            {
                return this._mail;
            }
            set
            {
                SetProperty(ref this._mail, value);
            }
        }

        /// <summary>
        /// A plain int with a default of 0 and no range check, so negative counts are accepted.
        /// </summary>
        public int CantidadClientes
        {
            get
            {
                return this._cantidadClientes;
            }
            set
            {
                SetProperty(ref this._cantidadClientes, value);
            }
        }

        /// <summary>
        /// Nullable, so null means no date has been set, which is different from DateTime.MinValue.
        /// </summary>
        public DateTime? FechaLimiteMantenimiento
        {
            get
            {
                return this._fechaLimiteMantenimiento;
            }
            set
            {
                SetProperty(ref this._fechaLimiteMantenimiento, value);
            }
        }

        public string LocalServicesFolder
        {
            get
            {
                return this._localServicesFolder;
            }
            set
            {
                SetProperty(ref this._localServicesFolder, value);
            }
        }

        /// <summary>
        /// Reads TimeSpan.Zero when never assigned. The setter accepts any TimeSpan, including
        /// negative values and spans longer than a day.
        /// </summary>
        public TimeSpan BestTimeToUpdate
        {
            get
            {
                return this._bestTimeToUpdate;
            }
            set
            {
                SetProperty(ref this._bestTimeToUpdate, value);
            }
        }

        /// <summary>
        /// Stored exactly as given, with no format or length check here.
        /// </summary>
        public string ActivationCode
        {
            get
            {
                return this._ActivationCode;
            }
            set
            {
                SetProperty(ref this._ActivationCode, value);
            }
        }

        public string CloudServicesUrl
        {
            get
            {
                return this._CloudServicesUrl;
            }
            set
            {
                SetProperty(ref this._CloudServicesUrl, value);
            }
        }

        /// <summary>
        /// Also null until assigned, as with EvvaRex_SoaDNA. Only replacing the whole collection
        /// goes through SetProperty; changes to its items do not.
        /// </summary>
        public virtual ICollection<EvvaRex_SoaCustomer_AditionalDataBases> EvvaRex_SoaCustomer_AditionalDataBases
        {
            get
            {
                return this._evvaRex_SoaCustomer_AditionalDataBases;
            }
            set
            {
                SetProperty(ref this._evvaRex_SoaCustomer_AditionalDataBases, value);
            }
        }

        /// <summary>
        /// A stored flag that defaults to false; nothing in this class sets or reads it.
        /// </summary>
        public bool Archivos2020Convertidos
        {
            get
            {
                return this._archivos2020Convertidos;
            }
            set
            {
                SetProperty(ref this._archivos2020Convertidos, value);
            }
        }

        /// <summary>
        /// A nullable decimal of the same type as CustomerId, so it compares directly with customer
        /// ids. It defaults to null, meaning no value has been set.
        /// </summary>
        public decimal? ServerSharedWith
        {
            get
            {
                return this._serverSharedWith;
            }
            set
            {
                SetProperty(ref this._serverSharedWith, value);
            }
        }

        /// <summary>
        /// These three are auto-properties that skip SetProperty, so whatever BaseModel does when a
        /// value changes does not happen when they are assigned.
        /// </summary>
        public string UpdateUser { get; set; }
        public string UpdatePassword { get; set; }
        public string DomilinkParameters { get; set; }

        public bool Services2Migrated
        {
            get
            {
                return this._services2Migrated;
            }
            set
            {
                SetProperty(ref this._services2Migrated, value);
            }
        }

        /// <summary>
        /// Another stored flag. Nothing in this class reads it or changes LocalServicesUrl or
        /// LocalHostUrl because of it.
        /// </summary>
        public bool InternalUsePreserveLocalURL
        {
            get
            {
                return this._internalUsePreserveLocalURL;
            }
            set
            {
                SetProperty(ref this._internalUsePreserveLocalURL, value);
            }
        }

        #endregion
    }

    /// <summary>
    /// One extra database name for a customer. A customer holds any number of these in
    /// EvvaRex_SoaCustomer_AditionalDataBases.
    /// </summary>
    public class EvvaRex_SoaCustomer_AditionalDataBases : BaseModel
    {
        #region Propiedades ocultas

        /// <summary>
        /// Set independently of the owning customer. Adding this object to a customer's collection
        /// does not copy that customer's CustomerId here, so the two values match only if the
        /// caller sets this one.
        /// </summary>
        private decimal _customer_Id;

        private string _dataBaseName;
        #endregion

        #region Propiedades públicas
        public decimal Customer_Id
        {
            get
            {
                return this._customer_Id;
            }
            set
            {
                SetProperty(ref this._customer_Id, value);
            }
        }

        /// <summary>
        /// Nothing here stops two entries with the same DataBaseName under one customer, because
        /// the customer's collection is whatever type the caller assigns.
        /// </summary>
        public string DataBaseName
        {
            get
            {
                return this._dataBaseName;
            }
            set
            {
                SetProperty(ref this._dataBaseName, value);
            }
        }
        #endregion
    }

    /// <summary>
    /// Item type of the customer's EvvaRex_SoaDNA list. DnaElement is an int and DnaElementName a
    /// string stored side by side; nothing in this class checks that they agree.
    /// </summary>
    public class EvvaRex_SoaDNA : BaseModel
    {
        #region Propiedades ocultas
        /// <summary>
        /// The spelling DnaSecuence is part of the public name. The value is a free-form string
        /// with no format check here.
        /// </summary>
        private string _dnaSecuence;

        private int _dnaElement;

        private string _dnaElementName;
        #endregion

        #region Propiedades públicas
        public string DnaSecuence
        {
            get
            {
                return this._dnaSecuence;
            }
            set
            {
                SetProperty(ref this._dnaSecuence, value);
            }
        }

        /// <summary>
        /// A plain int with a default of 0; no range of allowed values is enforced here.
        /// </summary>
        public int DnaElement
        {
            get
            {
                return this._dnaElement;
            }
            set
            {
                SetProperty(ref this._dnaElement, value);
            }
        }

        public string DnaElementName
        {
            get
            {
                return this._dnaElementName;
            }
            set
            {
                SetProperty(ref this._dnaElementName, value);
            }
        }
        #endregion
    }

    /// <summary>
    /// One endpoint record of a customer, carrying two identifiers: Id, an int marked as the
    /// sqlite-net primary key, and EndPointId, an ordinary decimal property. Nothing in the class
    /// keeps the two identifiers in step.
    /// </summary>
    public class EvvaRex_SoaEndPoints : BaseModel
    {
        #region Propiedades
        #region Propiedades ocultas
        private decimal _customerId;

        private decimal _endPointId;

        private string _endPointName;

        private string _endPointToken;

        private bool _isActive;

        private string _aSHWID;

        private int _appModeId;

        private string _machineName;

        #endregion Propiedades ocultas
        #region Propiedades publicas
        /// <summary>
        /// The SQLite PrimaryKey attribute makes this int the table key for sqlite-net. Without
        /// AutoIncrement the assigned value is used as it is, so two endpoints both left at 0
        /// conflict on insert. Unlike the other properties, it is an auto-property and skips
        /// SetProperty.
        /// </summary>
        [PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// Uses decimal like EvvaRex_SoaCustomer.CustomerId, so an endpoint is matched to its
        /// customer by value; no reference to a customer object is held.
        /// </summary>
        public decimal CustomerId
        {
            get
            {
                return this._customerId;
            }
            set
            {
                SetProperty(ref this._customerId, value);
            }
        }

        public decimal EndPointId
        {
            get
            {
                return this._endPointId;
            }
            set
            {
                SetProperty(ref this._endPointId, value);
            }
        }

        public string EndPointName
        {
            get
            {
                return this._endPointName;
            }
            set
            {
                SetProperty(ref this._endPointName, value);
            }
        }

        public string EndPointToken
        {
            get
            {
                return this._endPointToken;
            }
            set
            {
                SetProperty(ref this._endPointToken, value);
            }
        }

        public bool IsActive
        {
            get
            {
                return this._isActive;
            }
            set
            {
                SetProperty(ref this._isActive, value);
            }
        }

        /// <summary>
        /// Stored exactly as given, with no format or length check.
        /// </summary>
        public string ASHWID
        {
            get
            {
                return this._aSHWID;
            }
            set
            {
                SetProperty(ref this._aSHWID, value);
            }
        }

        /// <summary>
        /// A plain int with a default of 0; no set of allowed values is enforced here.
        /// </summary>
        public int AppModeId
        {
            get
            {
                return this._appModeId;
            }
            set
            {
                SetProperty(ref this._appModeId, value);
            }
        }

        public string MachineName
        {
            get
            {
                return this._machineName;
            }
            set
            {
                SetProperty(ref this._machineName, value);
            }
        }
        #endregion Propiedades publicas
        #endregion Propiedades
    }

    /// <summary>
    /// A minimal record of an int Id and a Descripcion string, both set through SetProperty.
    /// </summary>
    public class EvvaRex_SoaLogistic : BaseModel
    {
        #region Propiedades ocultas
        private int _Id;


        #endregion

        #region Propiedades públicas
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                SetProperty(ref this._Id, value);
            }
        }

        /// <summary>
        /// Declared between the public properties rather than in the hidden-fields region, which
        /// does not change behavior.
        /// </summary>
        private string _Descripcion;
        public string Descripcion
        {
            get
            {
                return this._Descripcion;
            }
            set
            {
                SetProperty(ref this._Descripcion, value);
            }
        }
        #endregion
    }

    /// <summary>
    /// Describes one update package through Version, Date, Description and UrlPackage, plus two
    /// child collections that the constructor fills with empty sets.
    /// </summary>
    public class EvvaRex_SoaUpdatesS : BaseModel
    {
        #region Propiedades ocultas

        /// <summary>
        /// Also decimal, not int. Version is a string, so nothing in this class orders updates by
        /// version.
        /// </summary>
        private decimal _id;

        private string _version;

        /// <summary>
        /// Not nullable, so an unassigned Date reads DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _date;

        private string _description;

        private string _UrlPackage;

        private ICollection<EvvaRex_SoaUpdates_Customers> _evvaRex_SoaUpdates_Customers;

        private ICollection<EvvaRex_SoaUpdates_PackageDetail> _evvaRex_SoaUpdates_PackageDetail;
        #endregion

        #region Propiedades públicas

        /// <summary>
        /// Creating both collections here lets callers add to a new instance right away, without
        /// the null checks the customer's collections need. Both assignments go through the
        /// property setters, so SetProperty already runs during construction.
        /// </summary>
        public EvvaRex_SoaUpdatesS()
        {
            // A HashSet drops any item equal to one it already holds, judged by the items' own
            // Equals and GetHashCode.
            this.EvvaRex_SoaUpdates_Customers = new HashSet<EvvaRex_SoaUpdates_Customers>();
            this.EvvaRex_SoaUpdates_PackageDetail = new HashSet<EvvaRex_SoaUpdates_PackageDetail>();
        }

        public decimal Id
        {
            get
            {
                return this._id;
            }
            set
            {
                SetProperty(ref this._id, value);
            }
        }

        public string Version
        {
            get
            {
                return this._version;
            }
            set
            {
                SetProperty(ref this._version, value);
            }
        }

        public DateTime Date
        {
            get
            {
                return this._date;
            }
            set
            {
                SetProperty(ref this._date, value);
            }
        }

        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                SetProperty(ref this._description, value);
            }
        }

        public string UrlPackage
        {
            get
            {
                return this._UrlPackage;
            }
            set
            {
                SetProperty(ref this._UrlPackage, value);
            }
        }

        /// <summary>
        /// A later assignment can still replace this set with null or another collection type; the
        /// empty set from the constructor is only the starting value.
        /// </summary>
        public virtual ICollection<EvvaRex_SoaUpdates_Customers> EvvaRex_SoaUpdates_Customers
        {
            get
            {
                return this._evvaRex_SoaUpdates_Customers;
            }
            set
            {
                SetProperty(ref this._evvaRex_SoaUpdates_Customers, value);
            }
        }

        public virtual ICollection<EvvaRex_SoaUpdates_PackageDetail> EvvaRex_SoaUpdates_PackageDetail
        {
            get
            {
                return this._evvaRex_SoaUpdates_PackageDetail;
            }
            set
            {
                SetProperty(ref this._evvaRex_SoaUpdates_PackageDetail, value);
            }
        }
        #endregion
    }

    /// <summary>
    /// A plain holder that does not derive from BaseModel, so assigning either property sets
    /// nothing else in motion. Both properties start null, and nothing here requires them to be
    /// set.
    /// </summary>
    public class ProcesarPedidoArgs
    {
        public Merlin_MovimientoDocumentosFacturacion_Enc Documento { get; set; }
        public Merlin_BR_Mesas Ubicacion { get; set; }
    }


    /// <summary>
    /// A plain holder grouping credentials, a service client, a method name and an Exception. Every
    /// property starts null, and this class neither fills them nor checks them.
    /// </summary>
    public class ReporteInconsistencias
    {
        public UserCredentials Credentials { get; set; }

        public EvvaRexWebApiService ServicesClient { get; set; }
        /// <summary>
        /// Free text with no check that it names a real method on ServicesClient.
        /// </summary>
        public string Method { get; set; }
        public Exception Exception { get; set; }
    }
}
