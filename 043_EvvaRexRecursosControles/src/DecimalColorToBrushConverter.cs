using System;
using System.Globalization;
using System.Windows.Data;

namespace EvvaRex.Recursos.Controles {
    public class DecimalColorToBrushConverter : BaseConverter, IValueConverter {
        /// <summary>
        /// Converts a decimal RGB color value to a solid color brush.
        /// </summary>
        /// <param name="value">The color as a decimal number.</param>
        /// <param name="targetType">Unused.</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">Unused.</param>
        /// <returns>A <see cref="System.Windows.Media.SolidColorBrush"/>.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            try {
                // A value whose text is not an int, or that is not a boxed decimal, throws here and
                // gets the fallback brush.
                var support = int.Parse(value.ToString()).ToString("X");
                var hex = $"#{support}".ToLower();
                var testSupport = ((decimal)value).ToString();
                var decimalColor = (decimal) value;
                // The int's low three bytes are read as blue, green, red on a little-endian
                // machine, so 255 gives pure red and 16711680 pure blue.
                int color = (int) decimalColor;
                byte[] colorBytes = BitConverter.GetBytes(color);
                var solidColorBrush = System.Windows.Media.Color.FromRgb(colorBytes[2], colorBytes[1], colorBytes[0]);

                return new System.Windows.Media.SolidColorBrush(solidColorBrush);
            } catch (Exception ex) {
                // ignored
                var message = ex.Message;
                // Any failure in the try returns a brush of default Color, which has alpha zero
                // and so is fully transparent.
                return new System.Windows.Media.SolidColorBrush(new System.Windows.Media.Color());
            }
        }

        /// <summary>
        /// Method not supported or required.
        /// </summary>
        /// <exception cref="NotImplementedException" >Always occurs.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException("");
        }
    }
}
