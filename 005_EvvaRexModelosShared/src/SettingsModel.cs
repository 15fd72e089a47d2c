using System;
using EvvaRex.Apps.Modelos.Base;
namespace EvvaRex.Apps.Modelos.Transaccional
{
    public partial class SettingsModel : BaseModel
    {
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
                // Kept as a block body, unlike the other setters, but it still only assigns
                // through SetProperty.
                SetProperty(ref _LocalMode, value);
            }
        }

        /// <summary>
        /// DateTime defaults to DateTime.MinValue until assigned, so an unset expiry reads as that
        /// value, not null.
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

        /// <summary>
        /// LocalModeAllowed and LocalMode are set independently; nothing here stops LocalMode being
        /// true while LocalModeAllowed is false.
        /// </summary>
        public bool LocalModeAllowed
        {
            get { return _LocalModeAllowed; }
            set { SetProperty(ref _LocalModeAllowed, value); }
        }


    }
}
