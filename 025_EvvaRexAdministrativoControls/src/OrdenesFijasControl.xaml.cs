/*
 * Hosts the OrdenesFijasControl view and exposes an OrdenesFijasControlVM as a ViewModel
 * dependency property, which simply stores and returns whatever value a host or binding sets.
 */
using EvvaRex.Administrativo.BO.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// Lógica de interacción para OrdenesFijasControl.xaml
    /// </summary>
    public partial class OrdenesFijasControl : UserControl
    {
        /// <summary>
        /// The property is registered without metadata, so its default is null and no callback runs
        /// when it is set; the getter casts whatever was stored.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(OrdenesFijasControlVM), typeof(OrdenesFijasControl));

        public OrdenesFijasControl()
        {
            InitializeComponent();
        }

        public OrdenesFijasControlVM ViewModel
        {
            set
            {
                SetValue(ViewModelProperty, value);
            }
            get
            {
                return ((OrdenesFijasControlVM)GetValue(ViewModelProperty));
            }
        }
    }
}
