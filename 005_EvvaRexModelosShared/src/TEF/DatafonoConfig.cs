/*
 * Holds the connection settings for a card terminal as plain properties: a serial number,
 * serial-port line settings, and an IP address and port with read/write timing. There is no logic
 * here, so nothing ties Transport to the group of settings that applies.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.TEF
{
    public class DatafonoConfig : BaseModel
    {
        #region Propiedades
        #region General
        public string Serial { get; set; }
        #endregion

        #region Motos Serial
        public string ComPort { get; set; }
        public TefTransport Transport { get; set; }
        public int BaudRate { get; set; }
        public int SerialBits { get; set; }
        public int Parity { get; set; }
        public int SerialStopBits { get; set; }
        public int SerialHandShake { get; set; }
        #endregion

        #region Motos IP
        public string IpAddress { get; set; }
        /// <summary>
        /// IpPort is kept as a string, unlike the numeric serial settings, so nothing here checks
        /// that it is a valid port number.
        /// </summary>
        public string IpPort { get; set; }

        public int ReadTimeOut { get; set; }
        public int WriteTimeOut { get; set; }
        public int ReadDelay { get; set; }
        #endregion
        #endregion
    }
}
