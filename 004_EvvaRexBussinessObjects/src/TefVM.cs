/*
 * Runs a card-terminal dialog as a chain of property-change notifications instead of a loop. Start
 * calls ConfigurarEIniciar, which opens the port and sets NextMessageIndex to 1. Each index change
 * selects MensajeActual; a Terminal message is written and the index moves on again, so the
 * following datáfono message becomes current without being sent. When bytes arrive,
 * Port_DataReceived stops the timeout timer and decodes them into that current message. It then
 * attaches the message to the last emitted one and advances the index, which sends the next
 * terminal message. Errors are recorded in EstadoValidar rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.TEF;
using EvvaRex.Tools.Dapper;
using Timer = System.Timers.Timer;

namespace EvvaRex.BussinessObjects
{
    public class TefVM : BaseModel, IDisposable
    {
        public TefVM(TefDialog dialog, int deviceId, DapperContext context)
        {
            Dialog = dialog;
            Context = context;
            PropertyChanged += TefVM_PropertyChanged;
            DeviceId = deviceId;
        }

        /// <summary>
        /// Dispatches on property names, so renaming ReadTimeOut, NextMessageIndex or MensajeActual
        /// breaks the chain.
        /// </summary>
        private void TefVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ReadTimeOut")
            {
                CancelarProceso();
            }

            if (e.PropertyName == "NextMessageIndex")
            {
                GetNextMessage();
            }

            // A null MensajeActual means the dialog has ended, and GetNextMessage has already
            // moved the state to Closing.
            if (e.PropertyName == "MensajeActual" && MensajeActual != null)
            {
                SendActualMessage();
            }
        }

        public bool Log { get; set; }
        /// <summary>
        /// Created with the default AutoReset true, so it fires every ReadTimeOut milliseconds
        /// until a reply stops it.
        /// </summary>
        private Timer ReadTimeOutTimer { get; set; }
        private DapperContext Context { get; set; }

        private string _AwaitingMessage;
        public string AwaitingMessage
        {
            get => _AwaitingMessage;
            set => SetProperty(ref _AwaitingMessage, value, nameof(AwaitingMessage));
        }

        private TefDialogState _State;
        public TefDialogState State
        {
            get => _State;
            set => SetProperty(ref _State, value, nameof(State));
        }

        private int _DeviceId;

        public int DeviceId
        {
            get => _DeviceId;
            set => SetProperty(ref _DeviceId, value, nameof(DeviceId));
        }

        private int _NexMessageIndex;
        public int NextMessageIndex
        {
            get => _NexMessageIndex;
            set => SetProperty(ref _NexMessageIndex, value, nameof(NextMessageIndex));
        }

        public DatafonoConfig Config { get; set; }

        public SerialPort Port { get; set; }
        private TefDialog _Dialog;

        public TefDialog Dialog
        {
            get => _Dialog;
            set => SetProperty(ref _Dialog, value, nameof(Dialog));
        }

        private TefMessage _MensajeActual;
        public TefMessage MensajeActual
        {
            get => _MensajeActual;
            set => SetProperty(ref _MensajeActual, value, nameof(MensajeActual));
        }

        private TefMessage _UltimoMensajeEmitido;
        public TefMessage UltimoMensajeEmitido
        {
            get => _UltimoMensajeEmitido;
            set => SetProperty(ref _UltimoMensajeEmitido, value, nameof(UltimoMensajeEmitido));
        }

        private bool _ReadTimeOut;

        public bool ReadTimeOut
        {
            get => _ReadTimeOut;
            set => SetProperty(ref _ReadTimeOut, value, nameof(ReadTimeOut));
        }

        /// <summary>
        /// These states make ActualizarEstado close the port.
        /// </summary>
        private static List<TefDialogState> StatesToClosePort { get; set; } = new List<TefDialogState>
        {
            TefDialogState.Closed,
            TefDialogState.Closing,
            TefDialogState.Aborted

        };

        public async Task Start()
        {
            // Clears inconsistencies left by an earlier run so the log covers only this one.
            EstadoValidar.Clean();
            await ConfigurarEIniciar();
        }

        private void GetNextMessage()
        {
            // Any gap ends the dialog. With orders 1, 2 and 4, index 3 finds no message, so the
            // state moves to Closing and the port closes.
            MensajeActual = Dialog.MyMessages.Where(x => x.DialogOrder == NextMessageIndex).FirstOrDefault();
            if (MensajeActual == null)
            {
                ActualizarEstado(TefDialogState.Closing);
            }
        }

        private void SendActualMessage()
        {
            if (MensajeActual.Emisor == TefMessageEmisor.Terminal)
            {
                //Ciclo Principal
                try
                {
                    ActualizarEstado(TefDialogState.SendingData);
                    // Stored before the write so the reply can be attached to this message in
                    // AnalizarRespuesta.
                    UltimoMensajeEmitido = MensajeActual;
                    byte[] msgBytes = Dialog.GetEncodedMessageBytes(MensajeActual.MessageType, MensajeActual.DialogOrder);

                    WriteToLog(MensajeActual);

                    Port.Write(msgBytes, 0, msgBytes.Length);
                    // The timer starts only after the write completes, so the wait is counted from
                    // the send.
                    ReadTimeOutTimer.Start();

                    // Blocks the current thread for ReadDelay milliseconds before the chain moves
                    // on.
                    System.Threading.Thread.Sleep(Config.ReadDelay);

                    AwaitingMessage = MensajeActual.AwaitingMessage;
                    // The increment runs GetNextMessage synchronously. For orders 1 Terminal, 2
                    // Datafono and 3 Terminal, index 2 becomes current but is not sent, and the
                    // dialog waits for bytes.
                    NextMessageIndex++;
                }
                catch (Exception ex)
                {
                    EstadoValidar.AddInconsistencia("", "TefVM.SendActualMessage()", ex);
                }


            }
        }

        private async Task ConfigurarEIniciar()
        {
            try
            {
                // Makes a second Start close the port opened by the previous run before it builds
                // a new one.
                if (Port != null && Port.IsOpen)
                {
                    Port.Close();
                }
                Config = await TEFFuncs.GetDatafonoConfig(DeviceId, Context);
                Port = TEFFuncs.GetPort(Config);
                Port.DataReceived += Port_DataReceived;
                ReadTimeOutTimer = new Timer(Config.ReadTimeOut);
                ReadTimeOutTimer.Elapsed += ReadTimeOutTimer_Elapsed;

                WriteToLog(Config);

                Port.Open();
                // Setting the index starts the whole chain, so every earlier step must succeed
                // first; a failure above is recorded and the dialog never starts.
                NextMessageIndex = 1;

            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia("", "TefVM.ConfigurarEIniciar()", ex);
            }


        }

        private void Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Stopped first so a reply that has started to arrive is not also reported as a
            // timeout.
            ReadTimeOutTimer.Stop();

            ActualizarEstado(TefDialogState.AwaitingData);

            SerialPort sp = sender as SerialPort;
            if (sp != null)
            {
                int bytes = sp.BytesToRead;
                byte[] buffer = new byte[bytes];
                sp.Read(buffer, 0, bytes);


                AnalizarRespuesta(buffer);
            }
        }

        private void ReadTimeOutTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (Log)
            {
                EstadoValidar.AddInconsistencia(string.Empty, $"TIMEOUT!!! at {MensajeActual.MessageType}");
            }
            // Setting this to true raises the notification that routes to CancelarProceso.
            ReadTimeOut = true;

        }

        private void CancelarProceso()
        {
        }

        private void AnalizarRespuesta(byte[] buffer)
        {
            var hex = Dialog.ByteArrayToHexStr(buffer);

            // The reply is decoded into the current message, which is the datáfono message
            // selected after the last send.
            Dialog.DecodeAnswer(MensajeActual, buffer);
            // Each answer is added to the list of the terminal message it replies to.
            UltimoMensajeEmitido.Answer.Add(MensajeActual);

            WriteLog(UltimoMensajeEmitido, MensajeActual, hex);


            // This runs on the serial event's thread, so the next terminal message is written from
            // there.
            NextMessageIndex++;
        }

        private void ActualizarEstado(TefDialogState newState)
        {
            State = newState;
            if (StatesToClosePort.Contains(newState))
            {
                // Closing, Closed and Aborted each close the port as soon as the state is set.
                Port.Close();
            }

        }

        private void WriteToLog(DatafonoConfig cfg)
        {
            if (Log)
            {
                // The endpoint shown is the COM port for serial transport, and address:port
                // otherwise.
                string ptort = cfg.Transport == TefTransport.SerialOverUSB ? cfg.ComPort : cfg.IpAddress + ":" + cfg.IpPort;

                EstadoValidar.AddInconsistencia("Config", "Config: Id Datafono: " + cfg.Serial + ", Puerto: " + ptort, TipoInconsistencia.Informacion);

                if (cfg.Transport == TefTransport.SerialOverUSB)
                {
                    EstadoValidar.AddInconsistencia("Config", $"Serial Config: Baudrate:{cfg.BaudRate},Bits:{cfg.SerialBits},Paridad={(Parity)cfg.Parity},StopBits:{(StopBits)cfg.SerialStopBits}", TipoInconsistencia.Informacion);
                }
            }
        }

        private void WriteToLog(TefMessage msg)
        {
            if (Log)
            {
                var hex = Dialog.GetEncodedMessageHex(msg.MessageType, msg.DialogOrder, false);

                EstadoValidar.AddInconsistencia(string.Empty, $"({msg.DialogOrder}) {msg.Emisor} Envía {msg.MessageType}:{hex}", tipo: TipoInconsistencia.Informacion);
                EstadoValidar.AddInconsistencia(string.Empty, "(" + msg.AwaitingMessage, tipo: TipoInconsistencia.Informacion);
            }
        }

        private void WriteLog(TefMessage sentMessage, TefMessage answerMessage, string answer)
        {
            if (Log)
            {
                EstadoValidar.AddInconsistencia(string.Empty, $"({answerMessage.DialogOrder}) {answerMessage.Emisor} Respondea a: {sentMessage.MessageType} Con: {answerMessage.MessageType} : {answer}", tipo: TipoInconsistencia.Informacion);
            }
        }


        /// <summary>
        /// The null-conditional calls let Dispose run even when Start never created a port.
        /// </summary>
        public void Dispose()
        {
            Port?.Close();
            Port?.Dispose();
        }
    }
}
