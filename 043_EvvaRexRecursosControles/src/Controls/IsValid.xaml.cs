/*
 * User control that shows the markup in IsValid.xaml and exposes one bindable EstadoProceso value,
 * IsValidSource, for that markup to read.
 */
using System.Windows;
using System.Windows.Controls;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// Interaction logic for IsValid.xaml
    /// </summary>

    public partial class IsValid : UserControl
    {
        /// <summary>
        /// Registered without metadata, so it has no change callback or coercion and takes its
        /// value from bindings or setters.
        /// </summary>
        public static readonly DependencyProperty IsValidSourceProperty =
            DependencyProperty.Register("IsValidSource", typeof(EstadoProceso), typeof(IsValid));

        public IsValid()
        {
            try
            {
                // Loads IsValid.xaml; an exception here is caught below, so the constructor still
                // returns an instance.
                InitializeComponent();

            }
            catch (System.Exception ex)
            {
                string Error = ex.Message;
            }
        }

        /// <summary>
        /// CLR wrapper over the dependency property; bindings in XAML go through IsValidSource
        /// directly, not through this wrapper.
        /// </summary>
        public EstadoProceso IsValidSource
        {
            get { return (EstadoProceso)GetValue(IsValidSourceProperty); }
            set { SetValue(IsValidSourceProperty, value); }
        }
    }
}
