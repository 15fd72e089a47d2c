/*
 * Shows a tab for voiding one billing document, checks whether that document may be voided, and
 * then voids it. Init takes the document id from its parameters and sets IdDocumento. That change
 * loads the document, and the document's change runs the voidability check. A later change of
 * RazonAnula clears the checks and runs them again. Every check writes into the document's
 * EstadoValidar, which CanExecuteAnular reads, so RefreshCommands must follow each check for the
 * buttons to update. A successful void, or Salir, closes the tab by sending a close message keyed
 * by this instance's TabGuid.
 */
using EvvaRex.Administrativo.BO.ViewModel;
using EvvaRex.BussinessObjects;
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Controles;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// Interaction logic for AnularDocumentoControl.xaml
    /// </summary>
    public partial class AnularDocumentoControl : UserControl, ITabControl

    {
        public static readonly DependencyProperty ShutDownProperty = DependencyProperty.Register("ShutDown", typeof(bool), typeof(AnularDocumentoControl),
            new PropertyMetadata(false));
        public static readonly DependencyProperty IdDocumentoProperty =
           DependencyProperty.Register("IdDocumento", typeof(string), typeof(AnularDocumentoControl), new PropertyMetadata(OnIdDOcumentoChanged));
        public static readonly DependencyProperty DocumentoProperty =
            DependencyProperty.Register("Documento", typeof(Merlin_MovimientoDocumentosFacturacion_Enc), typeof(AnularDocumentoControl), new PropertyMetadata(OnDocumentoChanged));
        public static readonly DependencyProperty RazonAnulaProperty =
         DependencyProperty.Register("RazonAnula", typeof(string), typeof(AnularDocumentoControl), new PropertyMetadata(OnRazonAnularChanged));
        public static readonly DependencyProperty IdArchivoFotoDocumentoProperty =
           DependencyProperty.Register("IdArchivoFotoDocumento", typeof(string), typeof(AnularDocumentoControl), new PropertyMetadata(null));
        public static readonly DependencyProperty OcupadoProperty =
           DependencyProperty.Register("Ocupado", typeof(bool), typeof(AnularDocumentoControl), new PropertyMetadata(false));

        /// <summary>
        /// Only ExecuteAnular uses this instance; the checks call static members of AnularDocument.
        /// </summary>
        private AnularDocument anulador = new AnularDocument();

        public AnularDocumentoControl()
        {
            // The commands are plain auto-properties that raise no change notice. They and TabGuid
            // are set before InitializeComponent so that XAML bindings find them when the markup
            // loads.
            DelegateCommands();
            TabGuid = Guid.NewGuid().ToString();
            InitializeComponent();
        }
        public bool ShutDown
        {
            get { return (bool)GetValue(ShutDownProperty); }
            set { SetValue(ShutDownProperty, value); }
        }
        public string IdDocumento
        {
            get { return (string)GetValue(IdDocumentoProperty); }
            set { SetValue(IdDocumentoProperty, value); }
        }
        /// <summary>
        /// This runs as async void, so setting IdDocumento returns at once and Documento arrives
        /// later. Assigning Documento raises OnDocumentoChanged, which runs the voidability check
        /// before this method refreshes the commands again.
        /// </summary>
        private static async void OnIdDOcumentoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            var p = d as AnularDocumentoControl;
            p.Documento = await DocumentsRepository.GetByIDAsync(e.NewValue as string);
            p.RefreshCommands();
        }

        public Merlin_MovimientoDocumentosFacturacion_Enc Documento
        {
            get { return (Merlin_MovimientoDocumentosFacturacion_Enc)GetValue(DocumentoProperty); }
            set { SetValue(DocumentoProperty, value); }
        }
        private static async void OnDocumentoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            var p = d as AnularDocumentoControl;
            if (e.NewValue != null)
            {
                var doc = e.NewValue as Merlin_MovimientoDocumentosFacturacion_Enc;
                // The result is joined onto the existing EstadoValidar without clearing it first.
                // RazonAnula and IdArchivoFotoDocumento are read as they stand at this moment.
                // RazonAnula has no default, so on the first load it may still be null.
                doc.EstadoValidar.Join(await AnularDocument.EsAnulableAsync(doc.StrIdDocumento, p.RazonAnula,p.IdArchivoFotoDocumento));
            }
            // The commands are refreshed even when Documento became null, so CanExecuteAnular
            // turns false.
            p.RefreshCommands();
        }

        public string RazonAnula
        {
            get { return (string)GetValue(RazonAnulaProperty); }
            set { SetValue(RazonAnulaProperty, value); }
        }
        private static async void OnRazonAnularChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            var p = d as AnularDocumentoControl;
            // A reason typed before the document has loaded is not checked here;
            // OnDocumentoChanged reads it from RazonAnula once loading ends.
            if (e.NewValue != null && p.Documento != null)
            {
                // Clearing first keeps results from an earlier reason from piling up. The reason
                // check and the voidability check are then joined in that order.
                p.Documento.EstadoValidar.Clean();
                p.Documento.EstadoValidar.Join(AnularDocument.RevisarCausaAnulacion(p.RazonAnula));
                p.Documento.EstadoValidar.Join(await AnularDocument.EsAnulableAsync(p.Documento.StrIdDocumento, p.RazonAnula,p.IdArchivoFotoDocumento));

                p.RefreshCommands();
            }
        }
        public string IdArchivoFotoDocumento
        {
            get { return (string)GetValue(IdArchivoFotoDocumentoProperty); }
            set { SetValue(IdArchivoFotoDocumentoProperty, value); }
        }
        public bool Ocupado
        {
            get { return (bool)GetValue(OcupadoProperty); }
            set { SetValue(OcupadoProperty, value); }
        }
        #region Commandos

        private void DelegateCommands()
        {
            AnularCommand = new DelegateCommand(ExecuteAnular, CanExecuteAnular, Key.Escape);
            SalirCommand =    new DelegateCommand(ExecuteSalir, CanExecuteSalir, Key.Escape);
            AyudaCommand =     new DelegateCommand(ExecuteAyuda, CanExecuteAyuda, Key.Escape);
        }
        private void RefreshCommands()
        {
            AnularCommand.RaiseCanExecuteChanged();
            (SalirCommand as DelegateCommand).RaiseCanExecuteChanged();
            AyudaCommand.RaiseCanExecuteChanged();
        }

        #endregion
        #region Anular
        public DelegateCommand AnularCommand { get; set; }

        public bool CanExecuteAnular(object p)
        {
            // Anular stays disabled while no document is loaded or while any check has left
            // inconsistencies.
            if (Documento == null) return false;
            return !Documento.EstadoValidar.TieneInconsistencias;
        }

        public async void ExecuteAnular(object p)
        {

            // This repeats the CanExecuteAnular test and, like it, expects Documento to be set.
            if (!Documento.EstadoValidar.TieneInconsistencias)
            {
                Ocupado = true;
                Documento.EstadoValidar.Join(await anulador.AnularDocumentoAsync(Documento.StrIdDocumento, RazonAnula, IdArchivoFotoDocumento));
                // On failure Ocupado is cleared so the user can correct the input and retry. On
                // success it stays true and the tab closes.
                if (Documento.EstadoValidar.TieneInconsistencias) Ocupado = false;
                else
                CerrarTab();
            }
        }

        #endregion
        public ICommand SalirCommand { get; set; }

        public bool CanExecuteSalir(object p)
        {
            return true;
        }
        private void CerrarTab()
        {
            // The message is sent under CloseTabEvent with this instance's TabGuid in two of its
            // fields. The closing itself is left to whoever receives the message.
            DefaultMessenger.Messenger.Send(new GenericMessage(MsgEventTypes.CloseTabEvent, TabGuid.ToString(), string.Empty, TabGuid.ToString()), MsgEventTypes.CloseTabEvent);
        }
        public void ExecuteSalir(object p)
        {
            CerrarTab();
        }
        public DelegateCommand AyudaCommand { get; set; }

        public bool CanExecuteAyuda(object p)
        {
            return true;
        }

        public void ExecuteAyuda(object p)
        {
        }


        #region ITabControl

        public async Task Init(object[] Parms)
        {
            // Parms must hold at least one element, and the first must be a string document id.
            // Setting it starts the asynchronous load handled by OnIdDOcumentoChanged.
            IdDocumento = (string)Parms[0];
            // For an id of 123, the header reads the GENERAL_Anular label, a hyphen, then 123. The
            // method contains no await, so it completes synchronously.
            Header = Labels.GENERAL_Anular + "-" + IdDocumento;
        }
        public bool CanClose()
        {
            // Closing is always allowed, even while Ocupado is true.
            return true;
        }
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(string), typeof(AnularDocumentoControl), new PropertyMetadata());
        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
        /// <summary>
        /// The default Guid is created once when the property is registered; the constructor
        /// gives each instance its own TabGuid, so open void tabs send distinct close keys.
        /// </summary>
        public static readonly DependencyProperty TabGuidProperty =
            DependencyProperty.Register("TabGuid", typeof(string), typeof(AnularDocumentoControl), new PropertyMetadata(Guid.NewGuid().ToString()));
        public string TabGuid
        {
            get { return (string)GetValue(TabGuidProperty); }
            set { SetValue(TabGuidProperty, value); }
        }
        #endregion

    }
}
