/*
 * Joins the text of several bound values into one string for a multi-binding, putting a delimiter
 * between non-blank values; it is one-way, and ConvertBack always throws.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;

namespace EvvaRex.Recursos.Controles {
    [ValueConversion(typeof(object), typeof(string))]
    public class ConcatenateFieldsMultiValueConverter : IMultiValueConverter {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            string delimitador;
            var returnString = new StringBuilder();
            if (parameter != null)
                delimitador = parameter.ToString();
            else
                delimitador = ", ";
            // A value is kept only if it is non-null and its text is not all whitespace, but it is
            // appended untrimmed. With no parameter, the values "A", null, " " and "B" give "A,
            // B".
            foreach (var field in values) {
                if (field != null && field.ToString().Trim().Length > 0) {
                    if (returnString.Length > 0)
                        returnString.Append(delimitador);
                    returnString.Append(field.ToString());
                }
            }
            return returnString.ToString();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotImplementedException("ConcatenateFieldsMultiValueConverter cannot convert back (bug)!");
        }

        #endregion IMultiValueConverter Members

    }

}
