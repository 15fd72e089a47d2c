using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// Interaction logic for InProccess2.xaml
    /// </summary>
    public partial class InProccess2 : UserControl
    {
        /// <summary>
        /// The objeto progreso property
        /// </summary>
        public static readonly DependencyProperty ObjProgresoProperty = DependencyProperty.Register("ObjProgreso", typeof(ProgresoTarea), typeof(InProccess2));

        /// <summary>
        /// The show percentage property
        /// </summary>
        public static readonly DependencyProperty ShowPercentageProperty = DependencyProperty.Register("ShowPercentage", typeof(Visibility), typeof(InProccess2), new PropertyMetadata(Visibility.Visible));
        /// <summary>
        /// The porcentaje property
        /// </summary>
        public static readonly DependencyProperty PorcentajeProperty = DependencyProperty.Register("Porcentaje", typeof(decimal), typeof(InProccess2));

        /// <summary>
        /// The lock screen property
        /// </summary>
        public static readonly DependencyProperty LockScreenProperty = DependencyProperty.Register("LockScreen", typeof(Visibility), typeof(InProccess2), new PropertyMetadata(Visibility.Hidden));

        /// <summary>
        /// Recursos.Controles.Controls.InProccess2
        /// </summary>
        public InProccess2()
        {
            // The XAML binds Porcentaje and ShowPercentage by the element name EsteControl, so
            // renaming either property breaks the display without a compile error.
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the objeto progreso.
        /// </summary>
        /// <value>
        /// The objeto progreso.
        /// </value>
        public ProgresoTarea ObjProgreso
        {
            get
            {
                // This is typed to the concrete ProgresoTarea rather than IProgreso. No callback
                // reacts to it and nothing in this control's XAML reads it.
                return (ProgresoTarea)GetValue(ObjProgresoProperty);
            }
            set
            {
                SetValue(ObjProgresoProperty, value);
            }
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
                // The decimal is shown as it is, with no format and no percent sign, so 42.5
                // displays as 42.5.
                SetValue(PorcentajeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the lock screen.
        /// </summary>
        /// <value>
        /// The lock screen.
        /// </value>
        public Visibility LockScreen
        {
            get
            {
                // The default is Hidden, which keeps the layout space, unlike Collapsed. No
                // element in this control's XAML binds to it.
                return (Visibility)GetValue(LockScreenProperty);
            }
            set
            {
                SetValue(LockScreenProperty, value);
            }
        }
    }
}
