using EvvaRex.Modelos.Shared.Base;

using EvvaRex.Modelos.Shared.Printing;

namespace EvvaRex.Pos
{
    /// <summary>
    /// Modelo de impresora Opos que usa el consumer
    /// del sitio. Delegamos la configuración específica
    /// de la impresora para usar en una transacción
    /// determinada.
    /// </summary>
    public class OposPrinter : BaseModel
    {
        /// <summary>
        /// Nombre del puerto de esta impresora
        /// </summary>
        private string _Port;
        /// <summary>
        /// Serial port name for the printer.
        /// </summary>
        public string Port
        {
            get { return _Port; }
            set { SetProperty(ref _Port, value); }
        }


        /// <summary>
        /// Velocidad del puerto de esta impresora
        /// </summary>
        private int _BaudRate;
        /// <summary>
        /// Baud rate paired with Port when the printer is reached over a serial line.
        /// </summary>
        public int BaudRate
        {
            get { return _BaudRate; }
            set { SetProperty(ref  _BaudRate , value); }
        }
        
        private bool _OposPrintLegacyImages;

        public bool OposPrintLegacyImages
        {
            get { return _OposPrintLegacyImages; }
            set { SetProperty(ref  _OposPrintLegacyImages, value); }
        }


        

        private bool _DontPrintLogo;

        public bool DontPrintLogo
        {
            get { return _DontPrintLogo; }
            set { SetProperty(ref  _DontPrintLogo, value); }
        }


        /// <summary>
        /// Chooses how the printer is reached; Port and BaudRate on one side, IPV4 and LanPort on
        /// the other, describe the two ways in.
        /// </summary>
        private OposPrinterConnetionMode _ConectionMode;

        public OposPrinterConnetionMode ConectionMode
        {
            get { return _ConectionMode; }
            set { SetProperty(ref _ConectionMode, value); }
        }


        /// <summary>
        /// Address used together with LanPort for a network connection.
        /// </summary>
        private string _IPV4;

        public string IPV4
        {
            get { return _IPV4; }
            set { SetProperty(ref _IPV4, value); }
        }

        /// <summary>
        /// Network port paired with IPV4.
        /// </summary>
        private int _LanPort;

        public int LanPort
        {
            get { return _LanPort; }
            set { SetProperty(ref _LanPort, value); }
        }

    }
}
