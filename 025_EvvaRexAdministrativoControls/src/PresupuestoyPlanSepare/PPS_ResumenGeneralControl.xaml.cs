/*
 * Shows one third party's budget and layaway (PPS) documents, switching between a list of document
 * headers and the detail of a selected document. Setting IdTercero or Modulo loads the headers.
 * Selecting a header loads its lines and switches to detail mode. ModoDelControl decides which of
 * the two lists is visible. Reload works as a one-shot trigger that queries the data again and
 * keeps the current selection. The edit and payment commands do not change data here: they send
 * messages addressed by PPSEditorHolderGuid, which is how another part of the program opens the
 * document.
 */
using EvvaRex.Administrativo.BO;
using EvvaRex.BussinessObjects;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.SearchHelper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.PPS;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Controles;
using EvvaRex.Recursos.Controles.Controls;
using EvvaRex.Recursos.Controles.Shared;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvvaRex.Administrativo.Controls.PresupuestoyPlanSepare
{
    /// <summary>
    /// Lógica de interacción para PPS_ResumenGeneralControl.xaml
    /// </summary>
    public partial class PPS_ResumenGeneralControl : System.Windows.Controls.UserControl
    {

        public PPS_ResumenGeneralControl()
        {
            // The commands are created before InitializeComponent, so they already exist when the
            // XAML binds to them. These properties raise no change notification, so a later
            // assignment would not reach the bindings.
            this.SalirModoDetalleCommand = new DelegateCommand(this.ExecuteSalirModoDetalle, this.CanExecuteSalirModoDetalle, Key.Escape);
            this.ProgramarCitasCommand = new DelegateCommand(this.ExecuteProgramarCitas, this.CanExecuteProgramarCitas, Key.Escape);
            this.EditarPresupuestoCommand = new DelegateCommand(this.ExecuteEditarPresupuesto, this.CanExecuteEditarPresupuesto, Key.Escape);
            this.ActualizarCommand = new DelegateCommand(this.ExecuteActualizar, this.CanExecuteActualizar, Key.Escape);

            this.RealizarAbonoCommand = new DelegateCommand(this.ExecuteRealizarAbono, this.CanExecuteRealizarAbono, Key.Escape);
            this.InitializeComponent();
        }

        #region DependencyProperties

        #region IdTercero

        public static readonly DependencyProperty IdTerceroProperty = DependencyProperty.Register(nameof(IdTercero), typeof(decimal?), typeof(PPS_ResumenGeneralControl)
                , new PropertyMetadata(null, OnIdTerceroChanged));
        public decimal? IdTercero
        {
            get { return (decimal?)GetValue(IdTerceroProperty); }
            set { SetValue(IdTerceroProperty, value); }
        }
        /// <summary>
        /// ConsultarPresupuestos may select the only header found, and that selection switches to
        /// Citas. Because General is set after the query finishes, the control ends in General mode
        /// even with one document selected.
        /// </summary>
        private static async void OnIdTerceroChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            PPS_ResumenGeneralControl c = d as PPS_ResumenGeneralControl;
            if (c != null)
            {
                await c.ConsultarPresupuestos();
                c.ModoDelControl = PresupuestoUserControlMode.General;
            }
        }
        #endregion IdTercero

        #region Modulo
        public static readonly DependencyProperty ModuloProperty = DependencyProperty.Register(nameof(Modulo), typeof(Modules)
            , typeof(PPS_ResumenGeneralControl)
            , new PropertyMetadata(Modules.NN, OnModuloChanged));
        public Modules Modulo
        {
            get { return (Modules)GetValue(ModuloProperty); }
            set { SetValue(ModuloProperty, value); }
        }
        private static async void OnModuloChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PPS_ResumenGeneralControl c = d as PPS_ResumenGeneralControl;
            if (c != null)
            {

                await c.ConsultarPresupuestos();
            }
        }
        #endregion

        #region PPSEncabezadoCollection
        public static readonly DependencyProperty PPSEncabezadoCollectionProperty = DependencyProperty.Register(nameof(PPSEncabezadoCollection), typeof(ObservableCollection<PPSEncabezado>), typeof(PPS_ResumenGeneralControl)
                , new PropertyMetadata(null));
        public ObservableCollection<PPSEncabezado> PPSEncabezadoCollection
        {
            get { return (ObservableCollection<PPSEncabezado>)GetValue(PPSEncabezadoCollectionProperty); }
            set { SetValue(PPSEncabezadoCollectionProperty, value); }
        }
        #endregion PPSEncabezado

        #region Reload
        public static readonly DependencyProperty ReloadProperty
        = DependencyProperty.Register(nameof(Reload), typeof(bool), typeof(PPS_ResumenGeneralControl)
            , new PropertyMetadata(false, OnReloadChanged));
        public bool Reload
        {
            get { return (bool)GetValue(ReloadProperty); }
            set { SetValue(ReloadProperty, value); }
        }
        /// <summary>
        /// The property is reset to false first. That re-entry of this callback does nothing, and
        /// it lets the next true be a real change. The selected header is remembered by
        /// StrIdDocumento because the query builds new header objects. If that id is no longer
        /// present, FirstOrDefault gives null and ActualizarDetalle does nothing.
        /// </summary>
        private static async void OnReloadChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PPS_ResumenGeneralControl c = d as PPS_ResumenGeneralControl;
            if (c != null)
            {
                if (c.Reload == true)
                {
                    c.Reload = false;
                    
                    string idPptoSeleccionado = c.PPSEncabezadoSelected?.StrIdDocumento;
                    await c.ConsultarPresupuestos();
                    if (idPptoSeleccionado != null)
                    {
                        c.PPSEncabezadoSelected = c.PPSEncabezadoCollection.Where(x => x.StrIdDocumento == idPptoSeleccionado).FirstOrDefault();
                        // The detail is reloaded explicitly, even if the assignment above raised
                        // no change callback.
                        await c.ActualizarDetalle();
                    }


                }


            }
        }

        #endregion Reload

        #region PPSEncabezadoSelected

        public static readonly DependencyProperty PPSEncabezadoSelectedProperty
            = DependencyProperty.Register(nameof(PPSEncabezadoSelected), typeof(PPSEncabezado), typeof(PPS_ResumenGeneralControl)
                , new PropertyMetadata(null, OnPPSEncabezadoSelectedChanged));
        public PPSEncabezado PPSEncabezadoSelected
        {
            get { return (PPSEncabezado)GetValue(PPSEncabezadoSelectedProperty); }
            set { SetValue(PPSEncabezadoSelectedProperty, value); }
        }
        /// <summary>
        /// Clearing the selection (null) does not change the mode. Only a non-null header switches
        /// to Citas and loads its lines.
        /// </summary>
        private static async void OnPPSEncabezadoSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            PPS_ResumenGeneralControl c = d as PPS_ResumenGeneralControl;
            if (c != null)
            {
                if (c.PPSEncabezadoSelected != null)
                {
                    c.ModoDelControl = PresupuestoUserControlMode.Citas;
                    await c.ActualizarDetalle();
                }
            }
        }

        /// <summary>
        /// Detail lines are fetched by the header's StrIdDocumento and replace the Detalle
        /// collection as a whole.
        /// </summary>
        private async Task ActualizarDetalle()
        {
            if (this.PPSEncabezadoSelected != null)
                this.PPSEncabezadoSelected.Detalle = new ObservableCollection<PPSDetalle>(await PPSRepository.GetPPSDetalleByDocAsync(PPSEncabezadoSelected.StrIdDocumento));
        }


        #endregion PPSEncabezadoSelected

        #region PPSEditorHolderGuid
        /// <summary>
        /// This value is the recipient token for the messages sent by the edit and payment
        /// commands. While it is null, those commands do nothing.
        /// </summary>
        public static readonly DependencyProperty PPSEditorHolderGuidProperty = DependencyProperty.Register("PPSEditorHolderGuid", typeof(string)
                , typeof(PPS_ResumenGeneralControl)
                , new PropertyMetadata(null));
        public string PPSEditorHolderGuid
        {
            get { return (string)GetValue(PPSEditorHolderGuidProperty); }
            set { SetValue(PPSEditorHolderGuidProperty, value); }
        }
        #endregion PPSEditorHolderGuid

        #region CreateAppointmentAction
        public static readonly DependencyProperty CreateAppointmentActionProperty
            = DependencyProperty.Register(nameof(CreateAppointmentAction), typeof(Func<object, Appointment>), typeof(PPS_ResumenGeneralControl)
                , new PropertyMetadata(null));
        public Func<object, Appointment> CreateAppointmentAction
        {
            get { return (Func<object, Appointment>)GetValue(CreateAppointmentActionProperty); }
            set { SetValue(CreateAppointmentActionProperty, value); }
        }
        #endregion CreateAppointmentAction

        #endregion DependencyProperties

        #region Methods

        /// <summary>
        /// The query needs both IdTercero and a Modulo other than NN. Modulo only decides whether
        /// the query runs, because the repository is always called with Modules.PPS. When exactly
        /// one header comes back, it is selected automatically, which loads its detail.
        /// </summary>
        private async Task ConsultarPresupuestos()
        {

            if (this.IdTercero != null && this.Modulo != Modules.NN)
            {
              
                this.PPSEncabezadoCollection = new ObservableCollection<PPSEncabezado>(await PPSRepository.GetPPSByTerceroAsync(this.IdTercero.Value, Modules.PPS));

                if (this.PPSEncabezadoCollection.Count == 1)
                    this.PPSEncabezadoSelected = this.PPSEncabezadoCollection[0];


            }
        }

        #endregion Methods

        #region Binded Properties

        public PresupuestoUserControlMode ModoDelControl
        {
            get { return (PresupuestoUserControlMode)GetValue(ModoDelControlProperty); }
            set { SetValue(ModoDelControlProperty, value); }
        }
        public static readonly DependencyProperty ModoDelControlProperty = DependencyProperty.Register(nameof(ModoDelControl), typeof(PresupuestoUserControlMode), typeof(PPS_ResumenGeneralControl)
                , new PropertyMetadata(PresupuestoUserControlMode.General, OnModoDelControlChanged));
        /// <summary>
        /// General shows the header list and hides the detail list. Every other mode shows the
        /// detail list instead.
        /// </summary>
        private static void OnModoDelControlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PPS_ResumenGeneralControl c = d as PPS_ResumenGeneralControl;
            if (c != null)
            {
                if (c.ModoDelControl == PresupuestoUserControlMode.General)
                {
                    c.LstDetallePresupuesto.Visibility = Visibility.Collapsed;
                    c.LstPresupuestos.Visibility = Visibility.Visible;
                }
                else
                {
                    c.LstDetallePresupuesto.Visibility = Visibility.Visible;
                    c.LstPresupuestos.Visibility = Visibility.Collapsed;
                }


            }
        }



        #endregion Binded Properties

        #region Commands

        public DelegateCommand ProgramarCitasCommand { get; set; }
        public bool CanExecuteProgramarCitas(object p)
        {
            return true;
        }
        /// <summary>
        /// The selection is cleared before it is set, so the change callback fires even when this
        /// header is already selected. That forces Citas mode and a fresh detail load. Any other
        /// parameter only switches the mode.
        /// </summary>
        public void ExecuteProgramarCitas(object p)
        {
            if (p is PPSEncabezado encabezado)
            {
                this.PPSEncabezadoSelected = null;
                this.PPSEncabezadoSelected = encabezado;
            }
            else this.ModoDelControl = PresupuestoUserControlMode.Citas;


        }


        public DelegateCommand SalirModoDetalleCommand { get; set; }
        public bool CanExecuteSalirModoDetalle(object p)
        {
            return true;
        }
        /// <summary>
        /// The mode is set before the selection is cleared. The null selection is ignored by its
        /// callback, so the control stays in General.
        /// </summary>
        public void ExecuteSalirModoDetalle(object p)
        {
            this.ModoDelControl = PresupuestoUserControlMode.General;
            this.PPSEncabezadoSelected = null;
        }



        public DelegateCommand EditarPresupuestoCommand { get; set; }
        public bool CanExecuteEditarPresupuesto(object p)
        {
            return true;
        }
        /// <summary>
        /// Sends an Abrir message with the document id to the recipient identified by
        /// PPSEditorHolderGuid, passing DifundirAOtrasSessiones.No. The parameter must be a
        /// PPSEncabezado.
        /// </summary>
        public void ExecuteEditarPresupuesto(object p)
        {
            if (p is PPSEncabezado encabezado)
            {
                if (this.PPSEditorHolderGuid != null)
                {
                    EvvaRexViewModelBase viewModel = new EvvaRexViewModelBase();
                    viewModel.MessengerInstance.Send(new GenericMessage(MsgEventTypes.Abrir, null
                        , encabezado.StrIdDocumento
                        , decimal.Zero), this.PPSEditorHolderGuid, DifundirAOtrasSessiones.No, null);
                }

            }



        }


        public DelegateCommand RealizarAbonoCommand { get; set; }
        public bool CanExecuteRealizarAbono(object p)
        {
            return true;
        }
        /// <summary>
        /// Two messages go to the same recipient in order: AbrirPPS opens the document, then
        /// RealizarAbono carries the document id as its second argument.
        /// </summary>
        public void ExecuteRealizarAbono(object p)
        {
            if (p is PPSEncabezado encabezado)
            {
                if (this.PPSEditorHolderGuid != null)
                {
                    EvvaRexViewModelBase viewModel = new EvvaRexViewModelBase();
                    viewModel.MessengerInstance.Send(new GenericMessage(MsgEventTypes.AbrirPPS, null
                    , encabezado.StrIdDocumento
                    , decimal.Zero), this.PPSEditorHolderGuid, DifundirAOtrasSessiones.No, null);

                    viewModel.MessengerInstance.Send(new GenericMessage(MsgEventTypes.RealizarAbono, encabezado.StrIdDocumento
                    , encabezado.StrIdDocumento
                    , decimal.Zero), this.PPSEditorHolderGuid, DifundirAOtrasSessiones.No, null);
                }

            }



        }

        public DelegateCommand ActualizarCommand { get; set; }
        public bool CanExecuteActualizar(object p)
        {
            return true;
        }
        /// <summary>
        /// Setting false and then true guarantees a change to true, which makes OnReloadChanged run
        /// the reload even if Reload was left true.
        /// </summary>
        public void ExecuteActualizar(object p)
        {
            Reload = false;
            Reload = true;
        }
        #endregion
    }
}
