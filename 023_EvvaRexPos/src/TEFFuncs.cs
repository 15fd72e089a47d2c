/*
 * Runs a card-terminal dialog over a serial port by walking the dialog's messages in DialogOrder.
 * Messages whose emitter is the terminal are encoded by the dialog and written to the port. All
 * other messages are read from bytes that the DataReceived handler captured. Incoming data lands
 * in a static buffer that the read step converts to hex and then clears, so every caller shares
 * that buffer and the ReadTimeOut flag. GetPort builds the configured, unopened port that both
 * this class and TEFObject use.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.TEF;

namespace EvvaRex.Pos
{
    public static class TEFFuncs
    {
        /// <summary>
        /// Static flag checked after each read: while it is true the read step skips its work and
        /// StartDialog throws a TimeoutException.
        /// </summary>
        private static bool ReadTimeOut { get; set; } = false;
        /// <summary>
        /// Gate for StartDialog: if it returned false, the dialog would throw the licence exception
        /// instead of opening a port.
        /// </summary>
        private static bool DatafonosAllowed()
        {
            return true;
        }

        /// <summary>
        /// Only the Serial transport is handled; any other transport returns without sending
        /// anything. lastTerminalMessage is threaded through AddMessage and handed to each read.
        /// </summary>
        static async Task StartDialog(TefDialog dialog, int tefDeviceId, DatafonoConfig config)
        {
            if (DatafonosAllowed())
            {
                if (config.Transport == TefTransport.Serial)
                {
                    using (SerialPort port = GetPort(config))
                    {
                        // The handler is attached before Open, so bytes that arrive right after
                        // opening still reach DataReceived.
                        port.DataReceived += Port_DataReceived;
                        port.Open();
                        TefMessage lastTerminalMessage = null;

                        // ToList snapshots the ordered messages; for example, messages with orders
                        // 3, 1, 2 are processed as 1, 2, 3.
                        foreach (var msg in dialog.MyMessages.OrderBy(o => o.DialogOrder).ToList())
                        {
                            if (msg.Emisor == TefMessageEmisor.Terminal)
                            {
                                byte[] msgBytes = dialog.GetEncodedMessageBytes(msg.MessageType, msg.DialogOrder);
                                port.Write(msgBytes, 0, msgBytes.Length);

                            }
                            else
                            {
                                port_ReadValu3(port, lastTerminalMessage, msg, dialog);
                                if (ReadTimeOut) throw new TimeoutException("No se pudo comunicar con el datáfono en el tiempo previsto.");
                            }

                            lastTerminalMessage = AddMessage(lastTerminalMessage, msg);
                        }
                        port.Close();
                    }
                }
            }
            else
            {
                throw new Exception("DnaElements.Datafonos, no está incluido en tu licencia de uso." + EvvaRex.Modelos.Shared.Base.Errors.PregunteASoporte.Descripcion);
            }
        }

        


        /// <summary>
        /// Builds the port but does not open it. The config's numeric Parity, StopBits and
        /// Handshake values are cast straight to the System.IO.Ports enums, so they must hold valid
        /// enum values. Text is sent as ASCII.
        /// </summary>
        public static SerialPort GetPort(DatafonoConfig config)
        {
            SerialPort port = new SerialPort(config.ComPort, config.BaudRate,
                   (Parity)config.Parity, config.SerialBits, (StopBits)config.SerialStopBits)
            {
                Handshake = (Handshake)config.SerialHandShake,
                Encoding = Encoding.ASCII,
            };
            return port;
        }

        /// <summary>
        /// Holds only the last chunk received; each DataReceived event replaces it rather than
        /// appending to it.
        /// </summary>
        static byte[] DataReceived { get; set; }

        /// <summary>
        /// Runs on the SerialPort's event thread and reads exactly the number of bytes available at
        /// that moment.
        /// </summary>
        static void Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort port = sender as SerialPort;
            if (port != null)
            {
                int bytes = port.BytesToRead;
                byte[] buffer = new byte[bytes];
                port.Read(buffer, 0, bytes);
                DataReceived = buffer;
            }
        }

        /// <summary>
        /// Converts the buffered bytes to hex and then nulls the buffer, so the next read cannot
        /// see the same data again; while ReadTimeOut is set, the buffer is left untouched.
        /// </summary>
        static void port_ReadValu3(SerialPort port, TefMessage lastTerminalMessage, TefMessage dataphoneMessage, TefDialog dialog)
        {
            if (!ReadTimeOut)
            {
                string dialogData = dialog.ByteArrayToHexStr(DataReceived);
                DataReceived = null;
            }
        }

        /// <summary>
        /// Keeps the most recent terminal-emitted message that is not T1. For example, terminal T1,
        /// then terminal T3, then a dataphone T4 leaves T3.
        /// </summary>
        internal static TefMessage AddMessage(TefMessage lastTerminalMessage, TefMessage msg)
        {
            if (msg.MessageType != TefMessageType.T1 && msg.Emisor == TefMessageEmisor.Terminal) lastTerminalMessage = msg;
            return lastTerminalMessage;
        }

    }
}
