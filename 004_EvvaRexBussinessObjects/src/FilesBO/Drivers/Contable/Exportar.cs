/*
 * Holds the options for writing exported data as delimited text and the description of each
 * exported column. FieldsToExportConfiguration carries separator, quoting, trimming, line-break,
 * exclusion and output settings, with defaults set in its constructor. Field names one column by
 * source and header and adds decimals, length, format and type details; its one-argument
 * constructor fills a static lookup table on first use and takes the header from it. QuoteName and
 * FormatCsvData in ExtensionMethods read these settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    public class FieldsToExportConfiguration : BaseModel
    {
        /// <summary>
        /// Defaults give comma-separated output with headers quoted by square brackets and values
        /// by double quotes; RemoveCLRF and Trim stay false, and DecimalSeparator, FieldAliases,
        /// ViewName and Folder stay null.
        /// </summary>
        public FieldsToExportConfiguration()
        {
            FieldsSeparator = ",";
            IncludeHeaders = true;
            QuoteFields = true;
            // Read as a pair: QuoteName opens with the first character and closes with the second;
            // a one-character value is doubled and a null or empty one becomes two double quotes.
            FieldsQuoter = "\"\"";
            QuoteHeaders = true;
            HeadersQuoter="[]";
            ExcludedTypes = new List<Type>();
            ExcludedFields = new List<string>();
            FieldsForcedToQuote = new List<string>();
            QuoteAllTextFields = false;
            // While true, QuoteName uses HeadersQuoter; only when false does it use FieldsQuoter.
            Isheader = true;
            FieldsList = new List<Field>();
            ExcludeNotMapped = false;
            OpenFile = true;
            OpenFolder = false;
        }

        public bool OpenFolder { get; set; }
        public bool OpenFile { get; set; }
        public bool ExcludeNotMapped { get; set; }
        public List<Field> FieldsList { get; set; }
        public bool Isheader { get; set; }
        public string FieldsSeparator { get; set; }
        public bool IncludeHeaders { get; set; }
        public bool QuoteFields { get; set; }
        /// <summary>
        /// When true, QuoteName wraps values whose first character is a letter and last a letter or
        /// digit, or whose first is a letter or digit and last a letter: "abc" and "12a" are
        /// wrapped, "123" is not.
        /// </summary>
        public bool QuoteAllTextFields
        {
            get;set;
        }
        public string FieldsQuoter { get; set; }
        public bool QuoteHeaders { get; set; }
        public string HeadersQuoter { get; set; }
        public List<Type> ExcludedTypes { get; set; }
        public List<string> ExcludedFields { get; set; }
        public List<string> FieldsForcedToQuote { get; set; }
        /// <summary>
        /// When true, QuoteName turns CR LF, CR and LF each into one space instead of wrapping
        /// values that hold a line break.
        /// </summary>
        public bool RemoveCLRF
        {
            get;set;
        }
        public bool Trim { get; set; }
        public Modelos.Shared.Enums.OrigenesExportarArchivos Origen { get; set; }
        public string ViewName { get; set; }
        public string Folder { get; set; }
        /// <summary>
        /// When DecimalPlaces is above zero, FormatCsvData replaces every comma and period in the
        /// formatted number with this string.
        /// </summary>
        public string DecimalSeparator { get; set; }
        public Dictionary<string, string> FieldAliases { get; set; }
        public FieldExportSource FieldExportSourceMode { get; set; }
        public enum FieldExportSource
        {
            FieldHeader, FieldSource
        }

    }

    /// <summary>
    /// Describes one exported column; FormatCsvData reads only its DecimalPlaces and FieldHeader.
    /// </summary>
    public class Field
    {
        /// <summary>
        /// The header comes from the static table, so "StrDireccion" gives "Direccion"; a source
        /// not in the table gets an empty header.
        /// </summary>
        public Field(string fieldsource)
        {
            InicializarCamposBaseDeDatos();
            this.FieldSource = fieldsource;
            this.FieldHeader = GetFieldDescFromResx(fieldsource);
            this.DecimalPlaces = 0;
            this.Length = 0;
            this.FieldDbType = null;
            this.Format = null;
            TreatZeroAsNull = false;
            this.ExcelDataType = 0;
            
        }
        /// <summary>
        /// Takes the first entry whose Name equals fieldName exactly, case included, so the table
        /// must already be filled, as the constructor ensures.
        /// </summary>
        private string GetFieldDescFromResx(string fieldName)
        {
            var itemFounded = _camposBaseDeDatos.Where(x => x.Name == fieldName).FirstOrDefault();
            if (itemFounded != null)
                {
                return itemFounded.Header;
                }
            return string.Empty;
                }
        public Field(string fieldsource, string fieldHeader)
        {
            this.FieldSource = fieldsource;
            this.FieldHeader = fieldHeader;
            this.DecimalPlaces = 0;
            this.Length = 0;
            this.FieldDbType = null;
            this.Format = null;
            TreatZeroAsNull = false;
            this.ExcelDataType = 0;

        }

        public Field(string fieldsource, string fieldHeader, int decimalPlaces)
        {
            this.FieldSource = fieldsource;
            this.FieldHeader = fieldHeader;
            this.DecimalPlaces = decimalPlaces;
            this.Length = 0;
            this.FieldDbType = null;
            this.Format = null;
            TreatZeroAsNull = false;
            this.ExcelDataType = 0;

        }

        public Field(string fieldSource, string fieldHeader, int decimalPlaces, int length, string fieldDbType, string format, bool treatZeroAsNull , byte excelDataType)
        {
            this.FieldSource = fieldSource;
            this.FieldHeader = fieldHeader;
            this.DecimalPlaces = decimalPlaces;
            this.Length = length;
            this.FieldDbType = fieldDbType;
            this.Format = format;
            this.TreatZeroAsNull = treatZeroAsNull;
            this.ExcelDataType = excelDataType; 
            
        }
        

        public string FieldSource { get; set; }
        public string FieldHeader { get; set; }
        /// <summary>
        /// Zero makes FormatCsvData write numbers with plain ToString; n above zero makes it use
        /// the format "0." followed by n zeros.
        /// </summary>
        public int DecimalPlaces { get; set; }
        public int Length { get; set; }
        public string FieldDbType { get; set; }
        public string Format { get; set; }
        public bool TreatZeroAsNull { get; set; }
        public byte ExcelDataType { get; set; }
        #region ""

        /// <summary>
        /// Static, so one table is shared by every Field; it stays null until the first
        /// one-argument construction and is kept afterwards.
        /// </summary>
        private static List<CamposBaseDeDatos> _camposBaseDeDatos;

        internal static void InicializarCamposBaseDeDatos()
        {
            if (_camposBaseDeDatos == null)
            {
                _camposBaseDeDatos = new List<CamposBaseDeDatos>()
                {
                    new CamposBaseDeDatos ("BitEstadoContrato","Activo"),
                    new CamposBaseDeDatos ("BitEstadoInstalacion","Instalado"),
                    new CamposBaseDeDatos ("BitEstadoSuspendido","Suspendido"),
                    new CamposBaseDeDatos ("BitEstadoTerminado","Terminado"),
                    new CamposBaseDeDatos ("NumContratoNumero","Contrato"),
                    new CamposBaseDeDatos ("StrDireccion","Direccion"),
                    new CamposBaseDeDatos ("StrNombreUsuario","Nombre tercero"),
                    new CamposBaseDeDatos ("StrTelefono","Telefono fijo"),
                    new CamposBaseDeDatos ("StrTeleFonoMoviltercero","Telefono movil")
                };
            }
        }

        private class CamposBaseDeDatos
        {
            public CamposBaseDeDatos(string name, string header)
            {
                this.Name = name;
                this.Header = header;
            }

            public string Name { get; set; }
            public string Header { get; set; }
        }

        #endregion
    }
}
