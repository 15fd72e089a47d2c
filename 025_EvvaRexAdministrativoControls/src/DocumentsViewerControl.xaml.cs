/*
 * Shows one document of a module as a tab. The view model is built from a module id and a document
 * id, either by the two-argument constructor or by Init. Its change callback rebuilds the tab
 * Header and refreshes the DocHeader binding. TabGuid identifies the tab: Init stamps it onto the
 * document, and closing sends a CerrarTrabajo message that carries it. Only the parameterless
 * constructor creates SalirCommand, which is bound to Escape. CanClose never blocks closing.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// Lógica de interacción para DocumentsViewerControl.xaml
    /// </summary>
    public partial class DocumentsViewerControl : UserControl,ITabControl
    {
        #region Propiedades

        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(DocumentsViewerControlVM), typeof(DocumentsViewerControl),
            new UIPropertyMetadata(null, OnViewModelChanged));

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(string), typeof(DocumentsViewerControl), new UIPropertyMetadata());
        /// <summary>
        /// The metadata default is a single GUID, computed once at registration and shared by every
        /// instance. Each constructor overwrites it with a fresh GUID, so two tabs never share this
        /// default.
        /// </summary>
        public static readonly DependencyProperty TabGuidProperty =

           DependencyProperty.Register("TabGuid", typeof(string), typeof(DocumentsViewerControl), new UIPropertyMetadata(Guid.NewGuid().ToString()));

        public DocumentsViewerControlVM ViewModel
        {
            get { return (DocumentsViewerControlVM)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        private static void OnViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var Ctrl = d as DocumentsViewerControl;
            // The header is the trimmed module description, a dash and the document id. For
            // example, module " Ventas " with id 15 gives "Ventas-15". With no Modulo, the
            // null-conditional yields null and the header becomes just "-15".
            Ctrl.Header = Ctrl.ViewModel.Modulo?.StrDescripcion.Trim() + "-" + Ctrl.ViewModel.IdDocumento;
            var Documento = Ctrl.ViewModel.Documento;
            if (Documento != null)
            {
                // The lock is held only while UpdateTarget synchronously re-reads the document
                // into DocHeader's HeaderObject, and it is released right after.
                Documento.LockPropertyChanged = true;
                Ctrl.DocHeader.GetBindingExpression(DocumentsHeader.HeaderObjectProperty).UpdateTarget();

                Documento.LockPropertyChanged = false;
            }

        }


        #endregion

        public DocumentsViewerControl()
        {
            SalirCommand = new DelegateCommand(ExecuteSalir, CanExecuteSalir, Key.Escape);
            TabGuid = Guid.NewGuid().ToString();
            InitializeComponent();
        }
        public DocumentsViewerControl(string IdModulo,string IdDocumento)
        {
            TabGuid = Guid.NewGuid().ToString();
            InitializeComponent();
            ViewModel = new DocumentsViewerControlVM(IdModulo,IdDocumento);
        }

        public System.Windows.Input.ICommand SalirCommand { get; set; }


        public bool CanExecuteSalir(object p) { return true; }

        public void ExecuteSalir(object p) { CerrarTab(); }

        /// <summary>
        /// Parms[0] is the module id and Parms[1] the document id. The method throws if fewer than
        /// two are given or if either is null. Replacing ViewModel runs OnViewModelChanged before
        /// TabGuid and LoadDummies are applied to the new document. It is marked async but awaits
        /// nothing, so it completes synchronously.
        /// </summary>
        public async Task Init(object[] Parms)
        {
          
            ViewModel = new DocumentsViewerControlVM(Parms[0].ToString(),Parms[1].ToString());
            ViewModel.Documento.TabGuid = TabGuid;
            ViewModel.Documento.LoadDummies();
        }

        public bool CanClose()
        {
            return true;
        }

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public string TabGuid
        {
            get { return (string)GetValue(TabGuidProperty); }
            set { SetValue(TabGuidProperty, value); }
        }
        /// <summary>
        /// TabGuid fills both the message's id argument and its last argument.
        /// DifundirAOtrasSessiones.No keeps the message within this session.
        /// </summary>
        private void CerrarTab()
        {
            //Enviar Mensaje de tipo Cerrar Trabajo
            DefaultMessenger.Messenger.Send(new GenericMessage(MsgEventTypes.CerrarTrabajo, TabGuid.ToString(), string.Empty, TabGuid.ToString()), MsgEventTypes.CerrarTrabajo, DifundirAOtrasSessiones.No, null);
        }

    }
}
