/*
 * Wraps a BatchProcessorForAdditionalDetailsVM in a view so that a parent can bind to it through
 * dependency properties. When GestorDocumento or Activar changes, the new value is copied down
 * into the view model. The view model's PropertyChanged events for Activar and
 * IdDocumentoConfirmado are copied back up. This makes Activar a two-way link and
 * IdDocumentoConfirmado an output the parent can bind to.
 */
using EvvaRex.Administrativo.BO.ViewModel;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Engine;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace EvvaRex.Administrativo.Controls
{
    public partial class BatchProcessorForAdditionalDetailsView : UserControl
    {
        public static readonly DependencyProperty GestorDocumentoProperty =
            DependencyProperty.Register("GestorDocumento", typeof(EngineDocument), typeof(BatchProcessorForAdditionalDetailsView),
            new PropertyMetadata(OnGestorChanged));
        public static readonly DependencyProperty ActivarProperty =
            DependencyProperty.Register("Activar", typeof(bool), typeof(BatchProcessorForAdditionalDetailsView),
            new PropertyMetadata(ActivarChanged));

        public static readonly DependencyProperty IdDocumentoConfirmadoProperty =
            DependencyProperty.Register("IdDocumentoConfirmado", typeof(string), typeof(BatchProcessorForAdditionalDetailsView),
            new PropertyMetadata(string.Empty));

        

        public BatchProcessorForAdditionalDetailsView()
        {
            // The view model is built and set as DataContext before InitializeComponent so that
            // XAML bindings resolve against it. The change callbacks below cast DataContext back
            // to this type, so it must stay this view model.
            ViewModel = new BatchProcessorForAdditionalDetailsVM();
            DataContext = ViewModel;
            InitializeComponent();
            // The handler is subscribed after InitializeComponent, so view model changes raised
            // while the markup loads are not copied up.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName== "Activar")
            {
                // When the value differs, setting Activar here raises ActivarChanged, which writes
                // the same value back into the view model.
                Activar = ViewModel.Activar;
            }
            if (e.PropertyName == "IdDocumentoConfirmado")
            {
                IdDocumentoConfirmado = ViewModel.IdDocumentoConfirmado;
            }
        }

        public BatchProcessorForAdditionalDetailsVM ViewModel { get; set; }
        public EngineDocument GestorDocumento
        {
            get { return (EngineDocument)GetValue(GestorDocumentoProperty); }
            set { SetValue(GestorDocumentoProperty, value); }
        }
        private static void OnGestorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var p = (BatchProcessorForAdditionalDetailsView)d;
            ((BatchProcessorForAdditionalDetailsVM)p.DataContext).GestorDocumento = (EngineDocument)e.NewValue;

        }
        public bool Activar
        {
            get { return (bool)GetValue(ActivarProperty); }
            set { SetValue(ActivarProperty, value); }
        }
        private static void ActivarChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var p = (BatchProcessorForAdditionalDetailsView)d;
            ((BatchProcessorForAdditionalDetailsVM)p.DataContext).Activar = (bool)e.NewValue;
        }

        public string IdDocumentoConfirmado
        {
            get { return (string)GetValue(IdDocumentoConfirmadoProperty); }
            set { SetValue(IdDocumentoConfirmadoProperty, value); }
        }
    }
}
