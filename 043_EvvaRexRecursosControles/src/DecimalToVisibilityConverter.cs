using System;
using System.Globalization;
using System.Windows.Data;

namespace EvvaRex.Recursos.Controles
{
    /// <summary>
    /// converts a non-zero decimal to visible....
    /// </summary>
    public class DecimalToVisibilityConverter : BaseConverter, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns the visibility as a string, not a Visibility value; null and unrecognised
            // types give "Collapsed".
            var retVisibility = "Collapsed";
            if (value != null)
            {
                switch (value.GetType().Name)
                {
                    case "Decimal":
                        // Any non-zero decimal or Int32 gives "Visible", the opposite of
                        // NotDecimalToVisibilityConverter.
                        retVisibility = (decimal)value != 0.00M ? "Visible" : "Collapsed";
                        break;
                    case "Int32":
                        retVisibility = (int)value != 0 ? "Visible" : "Collapsed";
                        break;
                    default:
                        break;
                }
            }
            // si no se envia un parametro se devuelve el valor calculado.
            if (parameter == null)
                return retVisibility;
            else
                // si se envia un parametro invierte la logica.
                return retVisibility == "Visible" ? "Collapsed" : "Visible";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns 0 for "Collapsed" and 1 for any other string; a non-string value makes the
            // cast throw.
            return ((string)value == "Collapsed") ? 0 : 1;
        }
    }
}
