/*
 * Holds the device's settings as one bindable object that sqlite-net can store as a table row. The
 * settings cover customer identity and tokens, service addresses, local-mode and authorization
 * flags, database and logging choices, and POS printer options. Every stored value sits in a
 * private backing field, and each setter passes through the base class's SetProperty, so all
 * changes share one path. Only the two Ignore-marked properties, the endpoint object and the
 * company info, are kept out of the columns. The company info holds no field and is read from
 * MySettings on each access.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Printing;
using Serilog.Events;
using SQLite;
namespace EvvaRex.Modelos.Shared
{
    public partial class SettingsModel : BaseModel
    {
        /// <summary>
        /// Backing fields are written only through SetProperty in the setters below; assigning one
        /// directly would bypass whatever the base class does on change.
        /// </summary>
        private string _CustomerId;
        private string _NombreDelCliente;
        private string _CustomerToken;
        private string _EndPointToken;
        private string _CryptToken;
        private string _ServiceLocalUrl;
        private string _LocalHostUrl;
        private string _CloudServicesUrl;
        private string _LicencingServiceUrl;
        /// <summary>
        /// Booleans start false on a new instance, so local mode, device authorization and logging
        /// stay off until they are set or loaded.
        /// </summary>
        private bool _LocalMode;
        private DateTime _FechaExpira;
        private bool _DispositivoAutorizado;
        private bool _LocalModeAllowed;
        private string _PrinterId;
        private string _LocalServer;
        private string _DatabaseName;
        private string _DatabaseNameFiles;
        private bool _EnableLogging;
        private string _LoggingPath;
        /// <summary>
        /// This is Serilog's level enum, whose zero value is Verbose, so a fresh instance carries
        /// Verbose until a level is assigned.
        /// </summary>
        private LogEventLevel _LoggingLevel;
        private EvvaRex_SoaEndPoints _EndpointInfo;

        /// <summary>
        /// The settings are kept as the single row with Id 1 of the local SQLite table.
        /// </summary>
        [PrimaryKey]
        public int Id { get; set; }

        /// <summary>
        /// Each string property below keeps its value exactly as given: nothing here trims or
        /// validates it, and null is passed straight to SetProperty.
        /// </summary>
        public string CustomerId
        {
            get { return _CustomerId; }
            set { SetProperty(ref _CustomerId, value); }
        }

        public string NombreDelCliente
        {
            get { return _NombreDelCliente; }
            set { SetProperty(ref _NombreDelCliente, value); }
        }

        public string CustomerToken
        {
            get { return _CustomerToken; }
            set { SetProperty(ref _CustomerToken, value); }
        }

        public string EndPointToken
        {
            get { return _EndPointToken; }
            set { SetProperty(ref _EndPointToken, value); }
        }

        public string CryptToken
        {
            get { return _CryptToken; }
            set { SetProperty(ref _CryptToken, value); }
        }

        public string ServiceLocalUrl
        {
            get { return _ServiceLocalUrl; }
            set { SetProperty(ref _ServiceLocalUrl, value); }
        }

        /// <summary>
        /// Address of the local host (POS web host) given by the device certificate.
        /// </summary>
        public string LocalHostUrl
        {
            get { return _LocalHostUrl; }
            set { SetProperty(ref _LocalHostUrl, value); }
        }

        public string CloudServicesUrl
        {
            get { return _CloudServicesUrl; }
            set { SetProperty(ref _CloudServicesUrl, value); }
        }

        public string LicencingServiceUrl
        {
            get { return _LicencingServiceUrl; }
            set { SetProperty(ref _LicencingServiceUrl, value); }
        }

        public bool LocalMode
        {
            get { return _LocalMode; }
            set
            {
                // This setter is block-bodied but only forwards to SetProperty. Nothing in this
                // class stops LocalMode from being true while LocalModeAllowed is false, so any
                // such rule must be enforced by the callers.
                SetProperty(ref _LocalMode, value);
            }
        }

        /// <summary>
        /// A new instance holds DateTime.MinValue here until an expiry date is assigned.
        /// </summary>
        public DateTime FechaExpira
        {
            get { return _FechaExpira; }
            set { SetProperty(ref _FechaExpira, value); }
        }

        public bool DispositivoAutorizado
        {
            get { return _DispositivoAutorizado; }
            set { SetProperty(ref _DispositivoAutorizado, value); }
        }

        public bool LocalModeAllowed
        {
            get { return _LocalModeAllowed; }
            set { SetProperty(ref _LocalModeAllowed, value); }
        }

        public string PrinterId
        {
            get { return _PrinterId; }
            set { SetProperty(ref _PrinterId, value); }
        }

        /// <summary>
        /// SQL Server and databases taken from the certificate, local or remote as LocalMode says.
        /// </summary>
        public string LocalServer
        {
            get { return _LocalServer; }
            set { SetProperty(ref _LocalServer, value); }
        }

        public string DatabaseName
        {
            get { return _DatabaseName; }
            set { SetProperty(ref _DatabaseName, value); }
        }

        public string DatabaseNameFiles
        {
            get { return _DatabaseNameFiles; }
            set { SetProperty(ref _DatabaseNameFiles, value); }
        }

        public bool EnableLogging
        {
            get { return _EnableLogging; }
            set { SetProperty(ref _EnableLogging, value); }
        }

        public string LoggingPath
        {
            get { return _LoggingPath; }
            set { SetProperty(ref _LoggingPath, value); }
        }

        public LogEventLevel LoggingLevel
        {
            get { return _LoggingLevel; }
            set { SetProperty(ref _LoggingLevel, value); }
        }

        /// <summary>
        /// The endpoint row is stored in its own table, so SQLite leaves it out of this one; it
        /// still travels with the settings as JSON.
        /// </summary>
        [Ignore]
        public EvvaRex_SoaEndPoints EndpointInfo
        {
            get { return _EndpointInfo; }
            set { SetProperty(ref _EndpointInfo, value); }
        }

        // POS printer and cash drawer of this device, read by EvvaRex.Pos.Print.EscPos.
        private bool _NoCashDrawer, _OposPrinterOpenChashPin2, _OposPrintLegacyImages, _DontPrintLogo;
        private string _OposPrinterPort, _DireccionIp;
        /// <summary>
        /// OposPrinterBaudrate and Puerto default to 0 on a new instance.
        /// </summary>
        private int _OposPrinterBaudrate, _Puerto;
        /// <summary>
        /// The printer properties use the same SetProperty pattern in expression-bodied form, and
        /// since none is marked Ignore, each one becomes a column of the settings table.
        /// </summary>
        public bool NoCashDrawer { get => _NoCashDrawer; set => SetProperty(ref _NoCashDrawer, value); }
        public string OposPrinterPort { get => _OposPrinterPort; set => SetProperty(ref _OposPrinterPort, value); }
        public int OposPrinterBaudrate { get => _OposPrinterBaudrate; set => SetProperty(ref _OposPrinterBaudrate, value); }
        public bool OposPrinterOpenChashPin2 { get => _OposPrinterOpenChashPin2; set => SetProperty(ref _OposPrinterOpenChashPin2, value); }
        public bool OposPrintLegacyImages { get => _OposPrintLegacyImages; set => SetProperty(ref _OposPrintLegacyImages, value); }
        public bool DontPrintLogo { get => _DontPrintLogo; set => SetProperty(ref _DontPrintLogo, value); }
        /// <summary>IPv4 address and TCP port of a LAN printer.</summary>
        public string DireccionIp { get => _DireccionIp; set => SetProperty(ref _DireccionIp, value); }
        /// <summary>
        /// Nothing here checks that DireccionIp is a well-formed address or that Puerto falls
        /// within the TCP port range.
        /// </summary>
        public int Puerto { get => _Puerto; set => SetProperty(ref _Puerto, value); }

        /// <summary>The company info of the session (MySettings.InfoEmpresa); not a column.</summary>
        [Ignore]
        public InfoEmpresa InfoEmpresa => MySettings.InfoEmpresa;


    }
}
