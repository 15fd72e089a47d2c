/*
 * Runs a card-terminal dialog over a serial port, one step at a time. StartDialog checks the
 * Datafonos license flag, loads the device's JSON config through GetDatafonoConfig and opens a
 * port built by GetPort. It then walks the dialog's messages in DialogOrder: it writes messages
 * whose emisor is Terminal, and for the others it polls until Port_DataReceived stores bytes or
 * the timer callback sets ReadTimeOut. The two static properties DataReceived and ReadTimeOut
 * carry that hand-off and are shared by every call in the process.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Dapper;
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.TEF;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Timer = System.Timers.Timer;

namespace EvvaRex.BussinessObjects
{
    public static class TEFFuncs
    {
        /// <summary>
        /// Uses the card-purchase dialog template and runs it on the document's database context.
        /// </summary>
        public static async Task CompraConTarjeta(BussinessObjects.Engine.EngineDocument doc, int deviceId)
        {
            var dialog = Dialogs.Get(TefDialogType.CompraConTarjeta);
            await StartDialog(dialog, deviceId, doc.Context);
        }

        /// <summary>
        /// Runs a dialog the caller has already built, with no template lookup.
        /// </summary>
        public static async Task ProcesarDialogo(TefDialog dialog, int deviceId, DapperContext context)
        {
            await StartDialog(dialog, deviceId, context);
        }

        /// <summary>
        /// Same flow as CompraConTarjeta, but with the purchase-cancellation dialog template.
        /// </summary>
        public static async Task AnularCompra(BussinessObjects.Engine.EngineDocument doc, int deviceId)
        {
            var dialog = Dialogs.Get(TefDialogType.AnulacionCompra);
            await StartDialog(dialog, deviceId, doc.Context);
        }

        public static async Task CierreIntegrado()
        {
        }

        public static async Task CierreManual()
        {
        }

        /// <summary>
        /// Set only by ReadTimerCallBack and reset to false before each wait, so it holds the
        /// result of the latest wait.
        /// </summary>
        private static bool ReadTimeOut { get; set; }

        private static async Task StartDialog(TefDialog dialog, int tefDeviceId, DapperContext context)
        {
            // A license without the Datafonos element ends in the exception below before any
            // device or port is touched.
            var DnaObj = await CacheInfo.Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.Datafonos, context);
            if (DnaObj.State)
            {
                var config = await GetDatafonoConfig(tefDeviceId, context);
                // Only serial transport is handled; for any other transport the method returns
                // without sending anything.
                if (config.Transport == TefTransport.SerialOverUSB)
                {
                    using (SerialPort port = GetPort(config))
                    {
                        // The handler is attached before Open so bytes that arrive right after the
                        // port opens still reach DataReceived.
                        port.DataReceived += Port_DataReceived;
                        port.Open();
                        // Holds the latest non-ENQ message the terminal sent, which is passed
                        // along with each datáfono reply.
                        TefMessage lastTerminalMessage = null;
                        // The sorted copy fixes the send and wait order; for example, orders 3, 1,
                        // 2 are processed as 1, 2, 3.
                        foreach (var msg in dialog.MyMessages.OrderBy(o => o.DialogOrder).ToList())
                        {
                            if (msg.Emisor == TefMessageEmisor.Terminal)
                            {
                                // The encoded bytes depend on both the message type and its
                                // position in the dialog.
                                var msgBytes = dialog.GetEncodedMessageBytes(msg.MessageType, msg.DialogOrder);
                                port.Write(msgBytes, 0, msgBytes.Length);
                            }
                            else
                            { //Datafono
                                // Waits for the terminal's answer at most config.ReadTimeOut
                                // milliseconds (as TefVM does); the static ReadTimeOut flag then
                                // turns a missing answer into a TimeoutException.
                                ReadTimeOut = false;
                                using (var readTimer = new Timer(config.ReadTimeOut) { AutoReset = false })
                                {
                                    readTimer.Elapsed += ReadTimerCallBack;
                                    readTimer.Start();
                                    // Checks every 50 ms, so a ReadTimeOut of 3000 ms allows about
                                    // 60 checks before the timer ends the loop.
                                    while (DataReceived == null && !ReadTimeOut)
                                    {
                                        await Task.Delay(50);
                                    }
                                }
                                // Runs before the timeout check so that, when bytes did arrive,
                                // they are consumed and cleared before the next wait.
                                CheckCodigoRespuestaRecibido(dialog, config, port, lastTerminalMessage, msg);
                                if (ReadTimeOut)
                                {
                                    throw new TimeoutException("No se pudo comunicar con el datáfono en el tiempo previsto.");
                                }
                            }

                            // ENQ messages are left out, so the reference stays on the last
                            // message with real content.
                            if (msg.MessageType != TefMessageType.ENQ && msg.Emisor == TefMessageEmisor.Terminal)
                            {
                                lastTerminalMessage = msg;
                            }
                        }

                        port.Close();
                    }

                }
            }
            else
            {
                throw new Exception("DnaElements.Datafonos, no está incluido en tu licencia de uso." + Modelos.Shared.Base.Errors.PregunteASoporte.Descripcion);
            }
        }

        /// <summary>
        /// Raised once per wait because the timer is created with AutoReset false.
        /// </summary>
        private static void ReadTimerCallBack(object sender, System.Timers.ElapsedEventArgs e)
        {
            ReadTimeOut = true;
        }

        /// <summary>
        /// Builds the port without opening it. The stored integers are cast directly to the Parity,
        /// StopBits and Handshake enums, so they must hold those enums' numeric values.
        /// </summary>
        public static SerialPort GetPort(DatafonoConfig config)
        {
            SerialPort port = new SerialPort(
                config.ComPort,
                config.BaudRate,
                (Parity)config.Parity,
                config.SerialBits,
                (StopBits)config.SerialStopBits)
            {
                Handshake = (Handshake)config.SerialHandShake,
                Encoding = Encoding.ASCII
            };

            return port;
        }

        /// <summary>
        /// Holds the bytes from the most recent DataReceived event, replacing any earlier value.
        /// Null means nothing has arrived since the last clear.
        /// </summary>
        private static byte[] DataReceived { get; set; }

        private static void Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort sp = sender as SerialPort;
            if (sp != null)
            {
                // Reads exactly the bytes that were buffered when the event fired. Bytes that
                // arrive later come in a later event.
                int bytes = sp.BytesToRead;
                byte[] buffer = new byte[bytes];
                sp.Read(buffer, 0, bytes);
                DataReceived = buffer;
            }
        }

        /// <summary>
        /// Accepts only devices whose DeviceType is ECR. A missing device and a device of another
        /// type each throw EvvaRexException.
        /// </summary>
        public static async Task<DatafonoConfig> GetDatafonoConfig(int deviceID, DapperContext context)
        {
            // A cloned or default connection is used and disposed here, so the caller's context is
            // not disposed.
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var device = await dpCx.Select<EvvaRex_Devices>().Where(x => x.Id == deviceID).FirstOrDefaultAsync();
                if (device != null)
                {
                    if (device.DeviceType == (int)DeviceType.ECR)
                    {
                        // Only ECR devices reach this point. The stored JSON is turned into the
                        // typed config that GetPort and the dialog loops read.
                        return JsonConvert.DeserializeObject<DatafonoConfig>(device.DeviceJsonConfig);
                    }

                    throw new EvvaRexException("El dispositivo seleccionado " + device.DeviceName.Trim() + " no es un Datáfono", null);
                }

                throw new EvvaRexException($"No se encontró el datafono {deviceID}", null);
            }
        }

        /// <summary>
        /// Applies the same lookup and ECR check as GetDatafonoConfig, but returns the stored JSON
        /// text unparsed.
        /// </summary>
        public static async Task<string> GetJsonDatafonoConfig(int deviceID, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var device = await dpCx.Select<EvvaRex_Devices>().Where(x => x.Id == deviceID).FirstOrDefaultAsync();

                if (device != null)
                {
                    if (device.DeviceType == (int)DeviceType.ECR)
                    {
                        return device.DeviceJsonConfig;
                    }

                    throw new EvvaRexException("El dispositivo seleccionado " + device.DeviceName.Trim() + " no es un Datáfono", null);
                }

                throw new EvvaRexException($"No se encontró el datafono {deviceID}", null);
            }
        }

        private static void CheckCodigoRespuestaRecibido(TefDialog dialog, DatafonoConfig config, SerialPort port, TefMessage lastTerminalMessage, TefMessage dataphoneMessage)
        {
            // When the wait timed out, DataReceived is left as it is.
            if (!ReadTimeOut)
            {
                var hex = dialog.ByteArrayToHexStr(DataReceived);
                // Clearing the buffer makes the next wait loop in StartDialog block until a new
                // reply arrives.
                DataReceived = null;
            }
        }
    }
}
