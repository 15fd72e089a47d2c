namespace EvvaRex.Modelos.Shared.Printing
{
    /// <summary>
    /// Where a network receipt printer is reached, plus per-printer image options.
    /// </summary>
    public class PrinterEndpoint
    {
        /// <summary>Puerto por defecto del protocolo RAW/TCP de las impresoras ESC/POS LAN.</summary>
        public const int DefaultEscPosNetworkPort = 9100;

        /// <summary>Transporte elegido para la impresora.</summary>
        public PrintTransportKind Transport { get; set; }

        /// <summary>IPv4 de la impresora.</summary>
        public string IPv4 { get; set; }

        /// <summary>Puerto TCP de la impresora.</summary>
        public int Port { get; set; }

        /// <summary>Direccion completa IPv4:puerto.</summary>
        public string Address { get => string.Format("{0}:{1}", IPv4, Port); }

        /// <summary>
        /// No imprimir el logo.
        /// </summary>
        public bool DontPrintLogo { get; set; }

        /// <summary>
        /// Imprimir las imagenes en modo heredado de OPOS. Activo por defecto.
        /// </summary>
        public bool OposPrintLegacyImages { get; set; } = true;
    }
}
