using System.Windows;
using System.Windows.Controls;
using EvvaRex.Administrativo.BO.ViewModel;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// Lógica de interacción para CriteriosClasificacionItems.xaml
    /// </summary>
    public partial class CriteriosClasificacionItems : UserControl
    {
        public CriteriosClasificacionItems()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The default view model is created once at registration. Every control that never sets
        /// Context shares that one instance.
        /// </summary>
        public static readonly DependencyProperty ContextProperty =
DependencyProperty.Register("Context", typeof(CriteriosClasificacionItemsVM), typeof(CriteriosClasificacionItems), new PropertyMetadata(new CriteriosClasificacionItemsVM()));

        public CriteriosClasificacionItemsVM Context
        {
            get => (CriteriosClasificacionItemsVM)GetValue(ContextProperty);
            set => SetValue(ContextProperty, value);
        }
    }
}
