using System;
using System.Windows.Data;

namespace EvvaRex.Recursos.Controles
{
    /// <summary>
    /// Convierte un valor en porcentaje entero a un porcentaje decimal.
    /// </summary>
    public class porcentajeEnteroADecimalConverter : BaseConverter,IValueConverter
    {
        /// <summary>
        /// Convierte un valor dependiendo de los parámetros recibidos.
        /// </summary>
        /// <param name="value">Valor a convertir.</param>
        /// <param name="targetType">Tipo de destino de la conversión.</param>
        /// <param name="parameter">Parámetros a aplicar a la conversión.</param>
        /// <param name="culture">Lenguaje y configuración regional.</param>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // An empty text yields the integer 0 rather than a double or decimal. Other types pass
            // through unchanged at the final return.
            if (string.IsNullOrEmpty(value.ToString()))
                return 0;
            // Only an exact double or decimal is scaled. For example, 25.0 becomes 0.25, while an
            // int 25 is returned as 25.
            if (value.GetType() == typeof(double))
                return (double)value / 100;
            if (value.GetType() == typeof(decimal))
                return (decimal)value / 100;
            return value;
        }
        /// <summary>
        /// Convierte un valor dependiendo de los parámetros recibidos.
        /// </summary>
        /// <param name="value">Valor a convertir.</param>
        /// <param name="targetType">Tipo de destino de la conversión.</param>
        /// <param name="parameter">Parámetros a aplicar a la conversión.</param>
        /// <param name="culture">Lenguaje y configuración regional.</param>
        /// <returns>El valor convertido o 0 si el valor está vacío.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (string.IsNullOrEmpty(value.ToString()))
                return 0;
            // A trailing % is stripped, so "25%" parses as 25. The parsed number is returned as
            // is, without being multiplied back by 100.
            string porcentaje = value.ToString().TrimEnd('%');
            if(targetType == typeof(double))
            {
                double returnValue;
                if(double.TryParse(porcentaje, out returnValue))
                    return returnValue;
                // If the text does not parse, the original value goes back unchanged.
                return value;
            }
            if (targetType == typeof(decimal))
            {
                decimal returnValue;
                if (decimal.TryParse(porcentaje, out returnValue))
                    return returnValue;
                return value;
            }
            return value;
        }
    }
}
