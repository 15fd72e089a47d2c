using System;
using System.Collections.Generic;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.FileTools.Drivers.Contable
{
    // ReSharper disable once UnusedMember.Global
    public class FieldsToExportConfiguration:BaseModel
    {

        /// <summary>
        /// Defaults: comma-separated, headers included, every quoter two characters long so
        /// QuoteName can take the opening from index 0 and the closing from index 1.
        /// </summary>
        public FieldsToExportConfiguration()
        {
            FieldsSeparator = ",";
            IncludeHeaders = true;
            QuoteFields = true;
            // Two identical characters, so a quoted value gets the same mark on both sides; a
            // single character would be doubled by QuoteName anyway.
            FieldsQuoter = "\"\"";
            QuoteHeaders = true;
            // Square brackets for headers, but QuoteName only picks this when Isheader is true,
            // and QuoteFields alone decides whether any quoting happens.
            HeadersQuoter = "[]";
            ExcludedTypes = new List<Type>();
            ExcludedFields = new List<string>();
            FieldsForcedToQuote = new List<string>();
            QuoteAllTextFields = false;
            // Starts true, so unless a caller sets it to false, QuoteName uses HeadersQuoter even
            // for data values.
            Isheader = true;
            FieldsList = new List<Field>();
        }


        public List<Field> FieldsList { get; set; }

        public bool Isheader { get; set; }

        /// <summary>
        /// Caracter separador de columnas [para CSV]
        /// </summary>
        public string  FieldsSeparator { get; set; }

        /// <summary>
        /// Indica si se deben incluir los encabezados de columna al principio del archivo. [Solo CSV]
        /// </summary>
        public bool IncludeHeaders { get; set; }
        
        /// <summary>
        /// Indica si se debe envolver cada campo en caracteres
        /// </summary>
        public bool QuoteFields { get; set; }
        
        /// <summary>
        /// Indica si se debe poner en comillas TODOS los campos de tipo String, si QuoteFields es falso esta opcion no tiene efecto
        /// </summary>
        public bool QuoteAllTextFields { get; set; }
        
        /// <summary>
        /// Contiene la cadena para envolver el campo.
        /// </summary>
        public string  FieldsQuoter { get; set; }
        
        /// <summary>
        /// Igual que QuoteFields, pero aplicado solo a los encabezados
        /// </summary>
        public bool QuoteHeaders { get; set; }
        
        /// <summary>
        /// Igual que FieldsQuoter, pero aplicado solo a los encabezados
        /// </summary>
        public string HeadersQuoter { get; set; }
        
        /// <summary>
        /// Lista que contiene los tipos que serán descartados a la hora de exportar. Solo descarta las propiedades de tipo estándar (tipos simples)
        /// </summary>
        public List<Type> ExcludedTypes { get; set; }
        
        /// <summary>
        /// Campos de la clase origen que no serán exportados
        /// </summary>
        public List<string> ExcludedFields { get; set; }

        /// <summary>
        /// Campos que serán encapsulados aunque QuoteFields este en falso
        /// </summary>
        public List<string> FieldsForcedToQuote { get; set; }

        /// <summary>
        /// Remueve los caracteres de control que quedan al final de las líneas
        /// </summary>
        public bool RemoveCLRF { get; set; }

        /// <summary>
        /// When set, QuoteName trims the value before any quoting, so leading or trailing blanks
        /// never trigger the space rule.
        /// </summary>
        public bool Trim { get; set; }

        /// <summary>
        /// Picks which file this configuration feeds: Terceros for the IDs file, Movimiento for the
        /// ledger movements file.
        /// </summary>
        public OrigenesExportarArchivos Origen { get; set; }
        public string ViewName { get; set; }
        public string Folder { get; set; }
        /// <summary>
        /// Left null by the constructor; FormatCsvData passes it to string.Replace when
        /// DecimalPlaces is above zero, which throws on null, so set it before formatting decimals.
        /// </summary>
        public string DecimalSeparator { get; set; }
    }
}
