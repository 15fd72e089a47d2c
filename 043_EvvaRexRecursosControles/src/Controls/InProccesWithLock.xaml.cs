using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Common;
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Transaccional;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// Interaction logic for InProccesWithLock.xaml
    /// </summary>
    public partial class InProccesWithLock : UserControl
    {
        /// <summary>
        /// The show percentage property
        /// </summary>
        public static readonly DependencyProperty ShowPercentageProperty = DependencyProperty.Register("ShowPercentage", typeof(Visibility), typeof(InProccesWithLock), new PropertyMetadata(Visibility.Visible, OnVisibilityChanged));

        /// <summary>
        /// The show counter property
        /// </summary>
        public static readonly DependencyProperty ShowCounterProperty = DependencyProperty.Register("ShowCounter", typeof(Visibility), typeof(InProccesWithLock), new PropertyMetadata(Visibility.Collapsed, OnShowCounterChanged));

        /// <summary>
        /// The porcentaje property
        /// </summary>
        public static readonly DependencyProperty PorcentajeProperty = DependencyProperty.Register("Porcentaje", typeof(decimal), typeof(InProccesWithLock));

        /// <summary>
        /// The progreso parms property
        /// </summary>
        public static readonly DependencyProperty ProgresoParmsProperty = DependencyProperty.Register("ProgresoParms", typeof(IProgreso), typeof(InProccesWithLock), new PropertyMetadata(OnProgresoTareaChanged));

        /// <summary>
        /// Initializes a new instance of the <see cref="InProccesWithLock"/> class.
        /// </summary>
        public InProccesWithLock()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the show percentage.
        /// </summary>
        /// <value>
        /// The show percentage.
        /// </value>
        public Visibility ShowPercentage
        {
            get
            {
                return (Visibility)GetValue(ShowPercentageProperty);
            }
            set
            {
                SetValue(ShowPercentageProperty, value);
            }
        }

        /// <summary>
        /// Called when [visibility changed].
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Gets or sets the show counter.
        /// </summary>
        /// <value>
        /// The show counter.
        /// </value>
        public Visibility ShowCounter
        {
            get
            {
                return (Visibility)GetValue(ShowCounterProperty);
            }
            set
            {
                SetValue(ShowCounterProperty, value);
            }
        }

        /// <summary>
        /// Called when [show counter changed].
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnShowCounterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var p = d as InProccesWithLock;
            if (p != null)
            {
                // The counter and the percentage sit centred in the same cell, so showing the
                // counter collapses the percentage. Collapsing the counter again does not bring
                // the percentage back; the caller has to set ShowPercentage.
                if (p.ShowCounter == Visibility.Visible)
                    p.ShowPercentage = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets or sets the porcentaje.
        /// </summary>
        /// <value>
        /// The porcentaje.
        /// </value>
        public decimal Porcentaje
        {
            get
            {
                return (decimal)GetValue(PorcentajeProperty);
            }
            set
            {
                SetValue(PorcentajeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the progreso parms.
        /// </summary>
        /// <value>
        /// The progreso parms.
        /// </value>
        public IProgreso ProgresoParms
        {
            get
            {
                return (IProgreso)GetValue(ProgresoParmsProperty);
            }
            set
            {
                SetValue(ProgresoParmsProperty, value);
            }
        }

        /// <summary>
        /// Called when [progreso tarea changed].
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnProgresoTareaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var p = d as InProccesWithLock;
            if (p != null)
            {
                // A null ProgresoParms, or one not in counter mode, leaves visibility as it was.
                // This callback runs only when a different object is assigned, so turning on
                // ModoContador later on the same object has no effect here.
                if (p.ProgresoParms != null)
                    if (p.ProgresoParms.ModoContador)
                    {
                        // Counter mode switches off the remaining-time flag on the object the
                        // caller supplied, so the caller sees that change on its own instance.
                        p.ProgresoParms.MostrarTiempoRestante = false;
                        // Setting ShowCounter runs OnShowCounterChanged, which collapses the
                        // percentage. After this chain only the counter is visible.
                        p.ShowCounter = Visibility.Visible;
                    }
            }
        }
    }
}
