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
            SetCurrentValue(ContextProperty, new CriteriosClasificacionItemsVM());
            InitializeComponent();
        }

        /// <summary>
        /// Each control creates its own view model in the constructor. Context can replace it.
        /// </summary>
        public static readonly DependencyProperty ContextProperty =
DependencyProperty.Register("Context", typeof(CriteriosClasificacionItemsVM), typeof(CriteriosClasificacionItems), new PropertyMetadata(null));

        public CriteriosClasificacionItemsVM Context
        {
            get => (CriteriosClasificacionItemsVM)GetValue(ContextProperty);
            set => SetValue(ContextProperty, value);
        }
    }
}
