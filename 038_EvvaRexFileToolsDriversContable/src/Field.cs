/*
 * Describes one exported column: the source property name, the header text written for it and the
 * number of decimal places a numeric value gets. The one-argument constructor looks the header up
 * in a resource table keyed by the source name, and the other two take the header directly.
 */
using System.Resources;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public class Field
    {
        public Field(string fieldsource)
        {
            FieldSource = fieldsource;
            FieldHeader = GetFieldDescFromResx(fieldsource);
        }

        /// <summary>
        /// Reads the CamposBaseDeDatos resources for the current UI culture; a missing key gives an
        /// empty header instead of null.
        /// </summary>
        private string GetFieldDescFromResx(string fieldName)
        {
            ResourceManager rm = new ResourceManager(typeof(CamposBaseDeDatos));
            string desc = rm.GetString(fieldName);
            if (desc == null) desc = string.Empty;
            return desc;
        }

        /// <summary>
        /// With DecimalPlaces at 0, FormatCsvData writes a number with its plain ToString and does
        /// not apply DecimalSeparator.
        /// </summary>
        public Field(string fieldsource, string fieldHeader)
        {
            FieldSource = fieldsource;
            FieldHeader = fieldHeader;
            DecimalPlaces = 0;
        }

        /// <summary>
        /// A value of 2 makes FormatCsvData use the format "0.00", so 3.5 is written as 3.50 before
        /// the separator is swapped.
        /// </summary>
        public Field(string fieldsource, string fieldHeader, int decimalPlaces)
        {
            FieldSource = fieldsource;
            FieldHeader = fieldHeader;
            DecimalPlaces = decimalPlaces;
        }
        public string FieldSource { get; set; }

        public string FieldHeader { get; set; }

        public int DecimalPlaces { get; set; }
    }
}
