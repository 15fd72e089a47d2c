/*
 * A WPF user control that holds a double Value and displays it through separate integer-part,
 * separator and decimal-part elements. When the integer part gets focus, those three are swapped
 * for one editable element with its text selected. When that element loses focus, the split
 * display returns.
 */
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// Interaction logic for Numeric3DecimalPlaces.xaml
    /// </summary>
    public partial class Numeric3DecimalPlaces : UserControl
    {
        /// <summary>
        /// Backing store for Value. The CLR property below only forwards to GetValue and SetValue.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
          "Value", typeof(double), typeof(Numeric3DecimalPlaces));

        public Numeric3DecimalPlaces()
        {
            InitializeComponent();
            // Lets the inner bindings find Value on this control itself, while the control keeps
            // the DataContext inherited from its parent.
            ((FrameworkElement)Content).DataContext = this;
            Value = 0;
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private void IntPart_GotFocus(object sender, RoutedEventArgs e)
        {
            // Hidden rather than Collapsed keeps each element's layout space, so the control keeps
            // its size while editing.
            IntPart.Visibility = Visibility.Hidden;
            DecPart.Visibility = Visibility.Hidden;
            DecSeparator.Visibility = Visibility.Hidden;
            RealValue.Visibility = Visibility.Visible;

            // Focus moves to the edit element so it receives the typing. Selecting all lets the
            // first keystroke replace the whole number.
            RealValue.Focus();
            RealValue.SelectAll();
        }

        private void RealValue_LostFocus(object sender, RoutedEventArgs e)
        {
            // This reverses the swap made in IntPart_GotFocus.
            IntPart.Visibility = Visibility.Visible;
            DecPart.Visibility = Visibility.Visible;
            DecSeparator.Visibility = Visibility.Visible;
            RealValue.Visibility = Visibility.Hidden;
        }
    }
}
