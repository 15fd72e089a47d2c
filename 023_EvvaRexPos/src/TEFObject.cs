/*
 * Runs a card-sale dialog with a dataphone as a chain driven by PropertyChanged events. Setting
 * NextMessageIndex looks up the message with that DialogOrder and stores it in MensajeActual. A
 * non-null MensajeActual from the terminal is then encoded, written and followed by another
 * increment. Replies arrive on the serial DataReceived event, which decodes them into the current
 * message and advances the index again. Reaching a state in StatesToClosePort closes the port and
 * runs RevisarTransaccion, which reads the answer code and raises OnTefEnded.
 * ProcesarCompraConTarjeta must fill the dialog before Start opens the port and sets the index to
 * 1.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.TEF;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Timers;

namespace EvvaRex.Pos
{

    public class TEFObject : BaseModel, IDisposable
    {
        /// <summary>
        /// Config must be non-null: its ReadTimeOut becomes the timer interval in milliseconds. The
        /// PropertyChanged subscription is what wires the whole message chain together.
        /// </summary>
        public TEFObject(DatafonoConfig config, string initialMessage)
        {
            Config = config;
            AwaitingMessage = initialMessage;
            ReadTimeOutTimer = new Timer(Config.ReadTimeOut);
            ReadTimeOutTimer.Elapsed += ReadTimeOutTimer_Elapsed;
            PropertyChanged += TefVM_PropertyChanged;
        }

        /// <summary>
        /// Central dispatcher: every step of the dialog is triggered from here by a property change
        /// rather than by direct calls.
        /// </summary>
        private void TefVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ReadTimeOut)) CancelarProceso();
            if (e.PropertyName == nameof(NextMessageIndex)) GetNextMessage();
            if (e.PropertyName == nameof(MensajeActual) && MensajeActual != null) SendActualMessage();
        }

        public event EventHandler<TefEndedArgs> OnTefEnded;

        public delegate void TefTransactionEnded(object sender, TefEndedArgs e);

        public bool Log { get; set; }

        private bool _LogHexData;

        public bool LogHexData
        {
            get { return _LogHexData; }
            set { SetProperty(ref  _LogHexData , value); }
        }

        private Timer ReadTimeOutTimer { get; set; }

        private string _AwaitingMessage;
        public string AwaitingMessage
        {
            get { return _AwaitingMessage; }
            set { SetProperty(ref _AwaitingMessage, value); }
        }

        private int _DeviceId;

        public int DeviceId
        {
            get { return _DeviceId; }
            set { SetProperty(ref _DeviceId , value); }
        }

        /// <summary>
        /// Feeds the chain: each change here runs GetNextMessage, which replaces MensajeActual.
        /// </summary>
        private int _NexMessageIndex;
        public int NextMessageIndex
        {
            get { return _NexMessageIndex; }
            set { SetProperty(ref  _NexMessageIndex , value); }
        }

        public DatafonoConfig Config { get; set; }

        public SerialPort Port { get; set; }

        private TefDialog _Dialog;
        public TefDialog Dialog
        {
            get { return _Dialog; }
            set { SetProperty(ref  _Dialog , value); }
        }

        private TefMessage _MensajeActual;
        public TefMessage MensajeActual
        {
            get { return _MensajeActual; }
            set { SetProperty(ref  _MensajeActual , value); }
        }

        /// <summary>
        /// The last terminal message written; each decoded reply is appended to its Answer list.
        /// </summary>
        private TefMessage _UltimoMensajeEmitido;
        public TefMessage UltimoMensajeEmitido
        {
            get { return _UltimoMensajeEmitido; }
            set { SetProperty(ref _UltimoMensajeEmitido, value); }
        }

        private bool _ReadTimeOut;
        public bool ReadTimeOut
        {
            get { return _ReadTimeOut; }
            set { SetProperty(ref  _ReadTimeOut , value); }
        }

        private TefDialogState _State;
        public TefDialogState State
        {
            get { return _State; }
            set { SetProperty(ref  _State , value); }
        }

        /// <summary>
        /// Each of SG13, SG15 and SG21 must exist in Segments.MySegments, or FirstOrDefault returns
        /// null and reading Length throws. idCaja and idCajero keep their first characters, while
        /// idTransaccion keeps its last ones. For example, a width of 6 turns "000012345" into
        /// "012345".
        /// </summary>
        public void ProcesarCompraConTarjeta(decimal totalCompra, decimal iva, string idCaja, string idTransaccion,
            decimal propinaCambio, decimal iacImpoconsumo, string idCajero)
        {
            int idCajaLength = Segments.MySegments.Where(x => x.SegmentType == TefSegmentType.SG13).FirstOrDefault().Length;
            int idTransaccionLength = Segments.MySegments.Where(x => x.SegmentType == TefSegmentType.SG15).FirstOrDefault().Length;
            int idCajeroLength = Segments.MySegments.Where(x => x.SegmentType == TefSegmentType.SG21).FirstOrDefault().Length;

            ResetValues();
            Dialog = Dialogs.Get(TefDialogType.VentaTarjeta);
            Dialog.SetValue(TefMessageType.T3, TefSegmentType.SG09, totalCompra);
            Dialog.SetValue(TefMessageType.T3, TefSegmentType.SG11, iva);
            Dialog.SetValue(TefMessageType.T3, TefSegmentType.SG13, idCaja.Take(idCajaLength));
            Dialog.SetValue(TefMessageType.T3, TefSegmentType.SG15, idTransaccion.TakeLast(idTransaccionLength));
            Dialog.SetValue(TefMessageType.T3, TefSegmentType.SG17, propinaCambio);
            Dialog.SetValue(TefMessageType.T3, TefSegmentType.SG19, iacImpoconsumo);
            Dialog.SetValue(TefMessageType.T3, TefSegmentType.SG21, idCajero.Take(idCajeroLength));
            Dialog.SetValue(TefMessageType.T3, TefSegmentType.SG23, "0");
            Start();
        }



        /// <summary>
        /// The backing field is written directly, so no PropertyChanged fires. Firing it here would
        /// run GetNextMessage while Dialog is already null. It also means the later assignment of 1
        /// starts from 0.
        /// </summary>
        private void ResetValues()
        {
            MensajeActual = null;
            UltimoMensajeEmitido = null;
            Dialog = null;
            _NexMessageIndex = 0;
        }

        public void Dispose()
        {
            Port?.Close();
            Port?.Dispose();
        }

        /// <summary>
        /// Stops the timer first so that no late Elapsed event marks a timeout after the result is
        /// decided. Only VentaTarjeta dialogs are evaluated; any other type throws
        /// NotImplementedException.
        /// </summary>
        public void RevisarTransaccion()
        {
            ReadTimeOutTimer.Stop();
            switch (Dialog.DialogType)
            {
                case TefDialogType.VentaTarjeta:
                    ProcessAnswer();
                    break;
                default:
                    throw new NotImplementedException(Dialog.DialogType.ToString());
            }
        }

        /// <summary>
        /// Entering any of these states closes the port and evaluates the transaction through
        /// ActualizarEstado.
        /// </summary>
        private static List<TefDialogState> StatesToClosePort { get; set; } = new List<TefDialogState>()
        {
            TefDialogState.Tranferred,
            TefDialogState.Error,
            TefDialogState.TimeOut
        };

        /// <summary>
        /// Reads the answer code from SG37 of the first T4 message. If there is no T4, an empty T8
        /// stands in. If SG37 is missing, a two-character segment with fixed hex data is used. An
        /// unknown code falls back to TefAnswers.NoAnswer, so OnTefEnded always carries a non-null
        /// AnswerCode unless that lookup also fails.
        /// </summary>
        private void ProcessAnswer()
        {
            TefMessage lastMessage = Dialog.MyMessages.Where(x => x.MessageType == TefMessageType.T4).FirstOrDefault();
            if (lastMessage == null)
            {
                lastMessage = new TefMessage(TefMessageType.T8, FormatMode.Ascii);
                lastMessage.Segments = new List<TefSegment>();
            }
            TefMessage dataphoneMessage = lastMessage;
            TefSegment codeSegment = dataphoneMessage.Segments.Where(x => x.SegmentType == TefSegmentType.SG37).FirstOrDefault();
            if (codeSegment == null)
            {
                codeSegment = new TefSegment(TefSegmentType.SG67, 2, (string)null, EvvaRex.Modelos.Shared.Enums.FillMode.Left, '0');
                codeSegment.HexData = "2D2D";
            }
            TefSegment segmento = codeSegment;
            AnswerCode answerCode = TefAnswers.GetAnswerCode(segmento.StringData) ?? TefAnswers.GetAnswerCode(TefAnswers.NoAnswer);
            AwaitingMessage = answerCode.Description;
            OnTefEnded?.Invoke(this, new TefEndedArgs()
            {
                Dialog = Dialog,
                AnswerCode = answerCode
            });
        }

        /// <summary>
        /// Messages from the dataphone are not sent; they are filled in when DataReceived fires.
        /// </summary>
        private void SendActualMessage()
        {
            if (MensajeActual.Emisor == TefMessageEmisor.Terminal)
            {
                try
                {
                    ActualizarEstado(TefDialogState.Started);

                    // Recorded before writing so that AnalizarRespuesta can attach the reply to
                    // this message.
                    UltimoMensajeEmitido = MensajeActual;
                    byte[] msgBytes = Dialog.GetEncodedMessageBytes(MensajeActual.MessageType, MensajeActual.DialogOrder);

                    WriteToLog(MensajeActual);


                    // The timer starts before the write, so a write that stalls also counts toward
                    // the timeout.
                    ReadTimeOutTimer.Start();
                    Port.Write(msgBytes, 0, msgBytes.Length);
                    // Blocks the calling thread for Config.ReadDelay milliseconds before the chain
                    // moves on.
                    System.Threading.Thread.Sleep(Config.ReadDelay);
                    // Read before the increment, because incrementing replaces MensajeActual
                    // through GetNextMessage.
                    AwaitingMessage = MensajeActual.AwaitingMessage;
                    NextMessageIndex += 1;
                }
                catch (Exception exception)
                {
                    EstadoValidar.AddInconsistencia("", "TefVM.SendActualMessage()", exception);
                    AwaitingMessage = exception.Message;
                    // The guard avoids closing the port and evaluating the transaction a second
                    // time when the state is already Error.
                    if (State != TefDialogState.Error) ActualizarEstado(TefDialogState.Error);
                }

            }
        }
        
        /// <summary>
        /// Logs where the dataphone is reached: the COM port for Serial, otherwise IP address and
        /// port. Serial settings are added too.
        /// </summary>
        private void WriteToLog(DatafonoConfig cfg)
        {
            if (Log)
            {
                string ubi = cfg.Transport == TefTransport.Serial ?
                    cfg.ComPort : cfg.IpAddress + ":" + cfg.IpPort;
                EstadoValidar.AddInconsistencia("Config", "Config: Id Datafono: " + cfg.Serial + ", Puerto: " + ubi, TipoInconsistencia.Log);
                if (cfg.Transport == TefTransport.Serial)
                {
                    EstadoValidar.AddInconsistencia("Config"
                        , $"Serial Config: Baudrate:{cfg.BaudRate},Bits:{cfg.SerialBits},Paridad={(Parity)cfg.Parity},StopBits:{(StopBits)cfg.SerialStopBits}"
                        , TipoInconsistencia.Log);
                }

            }
        }

        /// <summary>
        /// System.Timers.Timer raises this on a thread-pool thread and, with AutoReset left at its
        /// default, keeps raising it until stopped.
        /// </summary>
        private void ReadTimeOutTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (Log)
            {
                EstadoValidar.AddInconsistencia("", $"TIMEOUT!!! at {MensajeActual?.MessageType}", TipoInconsistencia.Error);
            }
            ReadTimeOut = true;
        }

        private void CancelarProceso()
        {
        }

        /// <summary>
        /// Once the index runs past the last DialogOrder, nothing is found and the state becomes
        /// Error. ActualizarEstado then closes the port and reports the answer code, so this is
        /// also how a completed dialog ends.
        /// </summary>
        private void GetNextMessage()
        {
            MensajeActual = Dialog.MyMessages.Where(x => x.DialogOrder == NextMessageIndex).FirstOrDefault();
            if (MensajeActual == null) ActualizarEstado(TefDialogState.Error);
        }

        /// <summary>
        /// EstadoValidar.Clean runs before any of this run's log or error entries are added.
        /// </summary>
        private void Start()
        {
            EstadoValidar.Clean();
            ConfigurarEIniciar();
        }
        /// <summary>
        /// Any earlier open port is closed before a new one is built. Setting NextMessageIndex to 1
        /// is the step that starts the exchange.
        /// </summary>
        private void ConfigurarEIniciar()
        {
            try
            {
                if (Port != null && Port.IsOpen) Port.Close();
                Port = TEFFuncs.GetPort(Config);
                Port.DataReceived += Port_DataReceived;
                WriteToLog(Config);
                Port.Open();
                NextMessageIndex = 1;
            }
            catch (Exception exception)
            {
                EstadoValidar.AddInconsistencia("", "TefVM.ConfigurarEIniciar()", exception);
                AwaitingMessage = exception.Message;
                Port?.Close();
                // The state is set directly and RevisarTransaccion is called by hand, because
                // ActualizarEstado calls Port.Close without a null check and Port may still be
                // null if GetPort threw.
                State = TefDialogState.Error;
                RevisarTransaccion();
            }

        }
        /// <summary>
        /// Runs on the SerialPort's event thread. It stops the timeout, marks the state Answered,
        /// which does not close the port, and decodes whatever bytes are available at that moment.
        /// </summary>
        private void Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            ReadTimeOutTimer.Stop();
            ActualizarEstado(TefDialogState.Answered);
            SerialPort port = sender as SerialPort;
            if (port != null)
            {
                int bytes = port.BytesToRead;
                byte[] buffer = new byte[bytes];
                port.Read(buffer, 0, bytes);
                AnalizarRespuesta(buffer);
            }
        }

        /// <summary>
        /// State is assigned before the port is closed, so State already shows the final state
        /// while RevisarTransaccion runs.
        /// </summary>
        private void ActualizarEstado(TefDialogState newState)
        {
            State = newState;
            if (StatesToClosePort.Contains(newState))
            {
                Port.Close();
                RevisarTransaccion();
            }
        }

        /// <summary>
        /// Decodes the reply into MensajeActual, the dataphone message expected at this index, and
        /// links it to the last sent message. The hex text is used only for logging.
        /// </summary>
        private void AnalizarRespuesta(byte[] buffer)
        {
            string dialogData = Dialog.ByteArrayToHexStr(buffer);
            Dialog.DecodeAnswer(MensajeActual, buffer);
            UltimoMensajeEmitido.Answer.Add(MensajeActual);
            WriteLog(UltimoMensajeEmitido, MensajeActual, dialogData);
            NextMessageIndex += 1;
        }

        /// <summary>
        /// Re-encodes the message to hex for the log and shows it as ASCII text unless LogHexData
        /// is set.
        /// </summary>
        private void WriteToLog(TefMessage msg)
        {
            if (Log)
            {
                string hexdata = Dialog.GetEncodedMessageHex(msg.MessageType, msg.DialogOrder, false);
                if (!LogHexData)
                    EstadoValidar.AddInconsistencia("", $"({msg.DialogOrder}) {msg.Emisor} Envía {msg.MessageType}:{hexdata.HexToAscci(false)}", TipoInconsistencia.Log);
                else
                    EstadoValidar.AddInconsistencia("", $"({msg.DialogOrder}) {msg.Emisor} Envía {msg.MessageType}:{hexdata}", TipoInconsistencia.Log);


                EstadoValidar.AddInconsistencia("", "(" + msg.AwaitingMessage, TipoInconsistencia.Log);
            }
        }

        /// <summary>
        /// Logs a reply next to the type of the message it answers, as ASCII text or raw hex
        /// depending on LogHexData.
        /// </summary>
        private void WriteLog(TefMessage sentMessage, TefMessage answerMessage, string answer)
        {
            if (Log)
            {
                if (!LogHexData)
                    EstadoValidar.AddInconsistencia("", $"({answerMessage.DialogOrder}) {answerMessage.Emisor} Respondea a: {sentMessage.MessageType} Con: {answerMessage.MessageType} : {answer.HexToAscci(false)}", TipoInconsistencia.Log);
                else
                    EstadoValidar.AddInconsistencia("", $"({answerMessage.DialogOrder}) {answerMessage.Emisor} Respondea a: {sentMessage.MessageType} Con: {answerMessage.MessageType} : {answer}", TipoInconsistencia.Log);
            }
        }
    }

    /// <summary>
    /// Passed with OnTefEnded: the finished dialog and the answer code resolved by ProcessAnswer.
    /// </summary>
    public class TefEndedArgs : EventArgs
    {
        public TefDialog Dialog { get; set; }
        public AnswerCode AnswerCode { get; set; }
    }
}
