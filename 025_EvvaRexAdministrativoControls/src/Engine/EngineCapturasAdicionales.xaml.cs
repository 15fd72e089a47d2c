/*
 * Hosts a set of extra capture controls inside a modal container and shows one of them at a time.
 * When Capturas is assigned, each capture is placed in a shared grid cell, wrapped in a
 * DummieCapture for the selection list, and watched for property changes. Items added to the
 * collection later go through the same steps. The container is modal while any capture has
 * ShowCapture set. Choosing CapturaActiva, directly or through the command, collapses the other
 * captures and sizes the display area from the chosen one.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Base;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;

namespace EvvaRex.Administrativo.Controls.Engine
{
    /// <summary>
    /// Interaction logic for EngineCapturasAdicionales.xaml
    /// </summary>
    public partial class EngineCapturasAdicionales : UserControl
    {
        /// <summary>
        /// Assigning a collection runs OnCapturasChanged, which hosts its current items and listens
        /// for items added later.
        /// </summary>
        public static readonly DependencyProperty CapturasProperty =
        DependencyProperty.Register("Capturas", typeof(ObservableCollection<ICapturaAdicionalEngineDoc>), typeof(EngineCapturasAdicionales), new PropertyMetadata(default(ObservableCollection<ICapturaAdicionalEngineDoc>), OnCapturasChanged));

        /// <summary>
        /// No change callback; SetControl adds one wrapper per hosted capture, so the list mirrors
        /// the captures in the order they were hosted.
        /// </summary>
        public static readonly DependencyProperty ListaDummieCapturasProperty =
        DependencyProperty.Register("ListaDummieCapturas", typeof(ObservableCollection<DummieCapture>), typeof(EngineCapturasAdicionales), new PropertyMetadata(default(ObservableCollection<DummieCapture>), null));

        public static readonly DependencyProperty CapturaActivaProperty =
        DependencyProperty.Register("CapturaActiva", typeof(ICapturaAdicionalEngineDoc), typeof(EngineCapturasAdicionales), new PropertyMetadata(default(ICapturaAdicionalEngineDoc), OnCapturaActivaChanged));

        public EngineCapturasAdicionales()
        {
            // The command and the wrapper list are created before InitializeComponent, so both
            // already exist when the markup loads.
            ActivarCapturaCommand = new DelegateCommand(ExecuteActivarCaptura, CanExecuteActivarCaptura, Key.Escape);

            ListaDummieCapturas = new ObservableCollection<DummieCapture>();

            InitializeComponent();
        }

        public ObservableCollection<ICapturaAdicionalEngineDoc> Capturas
        {
            get => (ObservableCollection<ICapturaAdicionalEngineDoc>)GetValue(CapturasProperty);
            set => SetValue(CapturasProperty, value);
        }
        /// <summary>
        /// The steps run in order: subscribe, host every existing item, then evaluate visibility
        /// once all captures are in the grid.
        /// </summary>
        private static void OnCapturasChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EngineCapturasAdicionales caps = d as EngineCapturasAdicionales;

            if(caps is not null)
            {
                if (caps is not null && caps.Capturas is not null)
                {
                    caps.Capturas.CollectionChanged += caps.Capturas_CollectionChanged;

                    foreach (ICapturaAdicionalEngineDoc captura in caps.Capturas)
                    {
                        caps.SetControl(captura);
                    }

                    caps.MostrarOcultar();
                }
            }
        }

        /// <summary>
        /// Only ShowCapture changes matter here; any other property change is ignored.
        /// </summary>
        private void Captura_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ShowCapture")
                MostrarOcultar();
        }

        /// <summary>
        /// For example, three captures with one showing makes the container modal but leaves
        /// CapturaActiva as it was. A single showing capture is selected automatically. With none
        /// showing, IsModal becomes false.
        /// </summary>
        private void MostrarOcultar()
        {
            MdlCapsContainer.IsModal = Capturas.Where(x => x.ShowCapture).Count() != 0;

            if (MdlCapsContainer.IsModal && Capturas.Count() == 1)
                CapturaActiva = Capturas.First();
        }

        private void Capturas_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only entries in NewItems are hosted, and items that do not implement the capture
            // interface are skipped.
            if(e.NewItems is not null)
            {
                foreach (var newCapturas in e.NewItems)
                {
                    ICapturaAdicionalEngineDoc captura = newCapturas as ICapturaAdicionalEngineDoc;

                    if (captura is not null)
                    {
                        SetControl(captura);
                    }
                }
            }
        }

        /// <summary>
        /// Every capture is added to row 1 of GrdCapturaActual, so all of them share one cell and
        /// their Visibility decides which one is seen.
        /// </summary>
        private void SetControl(ICapturaAdicionalEngineDoc captura)
        {
            ListaDummieCapturas.Add(new DummieCapture {
                Captura = captura
            });

            UserControl uc = captura as UserControl;

            GrdCapturaActual.Children.Add(uc);
            Grid.SetRow(uc, 1);

            // This subscription lets ShowCapture changes re-run MostrarOcultar.
            captura.PropertyChanged += Captura_PropertyChanged;
        }

        public ObservableCollection<DummieCapture> ListaDummieCapturas
        {
            get => (ObservableCollection<DummieCapture>)GetValue(ListaDummieCapturasProperty);
            set => SetValue(ListaDummieCapturasProperty, value);
        }

        public ICapturaAdicionalEngineDoc CapturaActiva
        {
            get => (ICapturaAdicionalEngineDoc)GetValue(CapturaActivaProperty);
            set => SetValue(CapturaActivaProperty, value);
        }

        /// <summary>
        /// Captures are matched by MyGuid. A null value changes nothing, so the last visibility
        /// state remains.
        /// </summary>
        private static void OnCapturaActivaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EngineCapturasAdicionales caps = d as EngineCapturasAdicionales;

            if(caps is not null && caps.CapturaActiva is not null)
            {
                caps.Capturas.Where(x=> x.MyGuid != caps.CapturaActiva.MyGuid).ToList().ForEach(cap => {
                    (cap as UserControl).Visibility = Visibility.Collapsed;
                });

                (caps.CapturaActiva as UserControl).Visibility = Visibility.Visible;
                // Width and height are star sizes. For example, CaptureWidth 2 with CaptureHeight
                // 1 gives a 2* column and a 1* row, each sized relative to the grid's other star
                // rows and columns.
                caps.ColDisplay.Width = new GridLength(caps.CapturaActiva.CaptureWidth, GridUnitType.Star);
                caps.RowDisplay.Height = new GridLength(caps.CapturaActiva.CaptureHeight, GridUnitType.Star);
            }
        }

        public DelegateCommand ActivarCapturaCommand { get; set; }

        /// <summary>
        /// Always enabled.
        /// </summary>
        public bool CanExecuteActivarCaptura(object p)
        {
            return true;
        }

        public void ExecuteActivarCaptura(object p)
        {
            DummieCapture cap = p as DummieCapture;

            if(cap is not null)
            {
                // The parameter is expected to be a DummieCapture. Its capture is looked up again
                // by MyGuid, and a miss sets null, which the change callback ignores.
                CapturaActiva = Capturas.Where(x => x.MyGuid == cap.Captura.MyGuid).FirstOrDefault();
            }
        }
    }
}
