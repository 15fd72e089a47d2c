using System;
using System.Linq;
using System.Reflection;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Exact type match only: float, byte, unsigned types and nullable wrappers are treated as
        /// text by every method below.
        /// </summary>
        public static Type[] Numbertypes = {
            typeof(short),
            typeof(decimal),
            typeof(Int32),
            typeof(Int64),
            typeof(double)
        };

        /// <summary>
        /// Quoting steps run in order and each later step skips values that already start or end
        /// with the quoter, so a value is wrapped at most once per step, except the forced-field
        /// and letter checks, which can both apply.
        /// </summary>
        public static string QuoteName(this string s, FieldsToExportConfiguration conf, string fieldName = "")
        {
            string separator = string.Empty;
            string quoter = string.Empty;

            if (conf.Trim)
                s = s.Trim();

            if (conf.Isheader)
            {
                quoter = conf.HeadersQuoter;
                separator = conf.FieldsSeparator;
            }
            else
            {
                quoter = conf.FieldsQuoter;
                separator = conf.FieldsSeparator;
            }

            // QuoteFields off returns before everything else, including forced quoting and
            // RemoveCLRF, despite what FieldsForcedToQuote's summary says.
            if (!conf.QuoteFields)
                return s;

            // Si el encapsulador de campos es nulo, utilizar el valor por defecto
            quoter = quoter ?? "";
            // Length 0 falls back to a double quote pair, length 1 is doubled ("'" becomes "''");
            // longer quoters keep only their first two characters.
            switch (quoter.Length)
            {
                case 0:
                    quoter = "\"\"";
                    break;
                case 1:
                    quoter = quoter + quoter;
                    break;
            }

            // Si el campo esta dentro de la lista de campos forzados a encapsular, poner el encapsulador
            if (conf.FieldsForcedToQuote.Contains(fieldName))
                s = quoter.Substring(0, 1) + s + quoter.Substring(1, 1);

            // Se queda la opcion de poner entrecomillas a todos los datos de tipo texto. Solo aplicar si la configuracion no es nula.
            if (conf != null)
            {
                if (conf.QuoteAllTextFields)
                {
                    // Skips values already opened or closed by the quoter, e.g. after forced
                    // quoting.
                    if (!s.StartsWith(quoter.Substring(0, 1)) && !s.EndsWith(quoter.Substring(1, 1)))
                    {
                        // Quotes text that starts with a letter and ends with a letter or digit;
                        // "Cta1" becomes "\"Cta1\"", while "123" stays bare.
                        if (!string.IsNullOrEmpty(s) && char.IsLetter(s[0]) && char.IsLetterOrDigit(s[s.Length - 1]))
                            s = quoter.Substring(0, 1) + s + quoter.Substring(1, 1);

                        // Catches text starting with a digit and ending with a letter, e.g. "12A";
                        // values the first test already wrapped start with the quoter and are not
                        // matched here.
                        if (!string.IsNullOrEmpty(s) && char.IsLetterOrDigit(s[0]) && char.IsLetter(s[s.Length - 1]))
                            s = quoter.Substring(0, 1) + s + quoter.Substring(1, 1);
                    }
                }
            }

            // Si el valor tiene el separador de columnas, aplicar encapsulador de campos
            if (!s.StartsWith(quoter.Substring(0, 1)) && !s.EndsWith(quoter.Substring(1, 1)))
                if (s.Contains(separator))
                    s = quoter.Substring(0, 1) + s + quoter.Substring(1, 1);

            // Si el valor comienza o termina con un carater de espacio, poner comillas
            if (!s.StartsWith(quoter.Substring(0, 1)) && !s.EndsWith(quoter.Substring(1, 1)))
                if (s.StartsWith(" ") || s.EndsWith(" "))
                    s = quoter.Substring(0, 1) + s + quoter.Substring(1, 1);

            // Remover los caracteres de control que quedan al final de las líneas
            if (conf.RemoveCLRF)
            {
                // CRLF first, so a Windows line break becomes one space, not two.
                s = s.Replace("\r\n", " ");
                s = s.Replace("\r", " ");
                s = s.Replace("\n", " ");
            }
            else
            {
                // Si no se pudieron remover los caracteres, aplicar comillas.
                if (!s.StartsWith(quoter.Substring(0, 1)) && !s.EndsWith(quoter.Substring(1, 1)))
                    if (s.Contains(Environment.NewLine))
                        s = quoter.Substring(0, 1) + s + quoter.Substring(1, 1);
            }

            return s;
        }

        public static object HandleNullProps(this object s)
        {
            if (s == null)
                return String.Empty;
            return s;
        }

        /// <summary>
        /// Expects a PropertyInfo; any other object makes pi null, the access throws and null is
        /// returned. A null property value gives an empty string.
        /// </summary>
        public static object GetValueOrDefault(this object s, object entity)
        {
            // devuelve el valor que hubiere dentro de la propiedad
            // en caso de ser nula, devuelve vacío
            // si ocurriera un error devuelve nulo

            try
            {
                PropertyInfo pi = s as PropertyInfo;
                if (pi.GetValue(entity) == null)
                    return String.Empty;
                return pi.GetValue(entity);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string TransformNull(this object s)
        {
            try
            {
                if (s == null)
                    return "";

                if (Numbertypes.Contains(s.GetType()))
                    return s.ToString();

                // Any non-number, non-string type, e.g. DateTime, makes this cast throw, and the
                // exception is rethrown.
                return (string)s;
            }

            catch (Exception ex)
            {
                string message = ex.Message;
                throw ex;
            }
        }

        public static EnumValue<CellValues> ToEnumCellValue(this object s)
        {
            // Si el objeto que se envía es nulo: No se sabe el tipo de este, asumiendo como string (si no señala error)
            if (s == null)
                return CellValues.String;

            Type t = s.GetType();

            if (Numbertypes.Contains(t))
                // Es numerico, retorna el tipo Número
                return new EnumValue<CellValues>(CellValues.Number);

            // En caso de no ser nada de lo anterior, retornar "cadena"
            return CellValues.String;

        }

        public static string ToExcelValue(this object s)
        {
            // Si el objeto que se envía es nulo: No se sabe el tipo de este, asumiendo como string (si no señala error)
            if (s == null)
            return string.Empty;

            Type t = s.GetType();

            if (Numbertypes.Contains(t))
                // Es un numérico, retornar con el "separador decimal", en este caso un ".", ya que así lo espera excel
                return s.ToString().Replace(",", ".");

            // En cualquier otro caso, retornar directamente como cadena
            return s.ToString();
        }

        public static string FormatCsvData(this object s, Field field, FieldsToExportConfiguration conf)
        {
            string result = string.Empty;

            if (s == null)
                return "";

            if (Numbertypes.Contains(s.GetType()))
            {
                // Si el campo no es de tipo string, significa que es un número, aplicar separador decimal según especificado
                if (field.DecimalPlaces > 0)
                {
                    // DecimalPlaces 2 builds the format "0.00", so 3.1 becomes "3.10" before the
                    // separator swap.
                    string fNumber = "0." + new string('0', field.DecimalPlaces);

                    // Intentar formatear según el número de decimales

                    if (Numbertypes.Contains(s.GetType()))
                        result = Convert.ToDecimal(s).ToString(fNumber).Replace(@",", conf.DecimalSeparator)
                            .Replace(@".", conf.DecimalSeparator);
                    else
                        result = s.ToString().Replace(@",", conf.DecimalSeparator).Replace(@".", conf.DecimalSeparator);
                }
                else
                    result = s.ToString();
            }
            else
                result = s.ToString();

            // Aplicar las comillas que se tengan que poner
            result = QuoteName(result, conf, field.FieldHeader);

            return result;

        }
    }
}
