/*
 * Turns a number into a Visibility: zero, null or an unsupported type gives Visible, and a
 * non-zero decimal or Int32 gives Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace EvvaRex.Recursos.Controles
{
    /// <summary>
    /// converts a zero decimal to visible...
    /// </summary>
    public class NotDecimalToVisibilityConverter : BaseConverter, IValueConverter
    {
        /// <summary>
        /// Visibility.Visible has the underlying value 0, so when any parameter is given the result
        /// is flipped: Visible becomes Collapsed and Collapsed becomes Visible. For example, zero
        /// with a parameter gives Collapsed.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            
            var retVisibility = Visibility.Visible;
            if (value != null)
            {
                // The match is on the runtime type name, so only boxed decimal and Int32 values
                // are tested; a double or a long keeps Visible.
                switch( value.GetType().Name )
                {
                    case "Decimal":
                        retVisibility = (decimal)value != 0.00M ? Visibility.Collapsed : Visibility.Visible;
                        break;
                    case "Int32":
                        retVisibility = (int)value != 0 ? Visibility.Collapsed : Visibility.Visible;
                        break;
                    default:
                        break;
                }
            }
            // si no se envia un parametro se devuelve el valor calculado.
            if (parameter == null)
                return retVisibility;
            else
                // si se envia un parametro
                return ((byte)retVisibility == 0 ? Visibility.Collapsed : Visibility.Visible);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((string)value == "Collapsed") ? 0 : 1;
        }
    }
}
