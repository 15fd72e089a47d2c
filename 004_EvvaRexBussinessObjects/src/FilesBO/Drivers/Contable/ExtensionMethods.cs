/*
 * Turns values into text for delimited and spreadsheet export. FormatCsvData is the CSV path: it
 * formats numbers of the types in Numbertypes by the field's DecimalPlaces and the configuration's
 * DecimalSeparator, then passes the text and the field header to QuoteName, which applies the
 * trimming, quoting and line-break rules of FieldsToExportConfiguration. ToExcelValue and
 * InsertSharedStringItem serve spreadsheets: numbers get a period as decimal mark, and strings get
 * their index in the workbook's shared string table. HandleNullProps, GetValueOrDefault and
 * TransformNull turn null values into empty text.
 */
using System;
using System.Linq;
using EvvaRex.Common;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Reflection;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    public static class ExtensionMethods
    {
        #region "File Export"

        /// <summary>
        /// Returns the value with its quoting decided in a fixed order: values holding a quoter
        /// (closing quoter doubled) or forced fields, then text
        /// fields, then separators, leading or trailing spaces, and line breaks. Each later check
        /// skips a value already wrapped. It returns early, unquoted, when QuoteFields is off. Trim
        /// is applied even then. A null conf or null s throws before any check.
        /// </summary>
        public static string QuoteName(this string s, FieldsToExportConfiguration conf,string fieldName="")
        {
            // Both branches take FieldsSeparator; only the quoter depends on Isheader.
            var fieldSeparator = string.Empty;
            var fieldQuoter = string.Empty;
            if (conf.Trim)
                s = s.Trim();

            if (conf.Isheader)
            {
                fieldQuoter = conf.HeadersQuoter;
                fieldSeparator = conf.FieldsSeparator;
            }
            else
            {
                fieldQuoter = conf.FieldsQuoter;
                fieldSeparator = conf.FieldsSeparator;
            }

            if (!conf.QuoteFields)
                return s;
            fieldQuoter = fieldQuoter ?? "";


            // Only characters 0 and 1 are used below, so any beyond the second are ignored.
            switch (fieldQuoter.Length)
            {
                case 0:
                    fieldQuoter = "\"\"";
                    break;
                case 1:
                    fieldQuoter += fieldQuoter;
                    break;
            }

            #region “If field has been forced to quote, quote it and exit”
            // Matched against the field header that FormatCsvData passes, not the source name.
            // A value holding a quoter character has the closing quoter doubled and is always wrapped.
            var hasQuoter = s.IndexOf(fieldQuoter[0]) >= 0 || s.IndexOf(fieldQuoter[1]) >= 0;
            // With double quotes, a"b becomes "a""b"; with brackets, a[b becomes [a[b] because
            // only the closing character is doubled.
            if (hasQuoter)
                s = s.Replace(fieldQuoter[1].ToString(), new string(fieldQuoter[1], 2));
            if (hasQuoter || conf.FieldsForcedToQuote.Contains(fieldName))
                    s = fieldQuoter[0] + s + fieldQuoter[1];
            #endregion

            #region “If field is a text field but the CSV quotes only number fields, quote and exit”

            if (conf != null)
                {
                    if (conf.QuoteAllTextFields)
                    {
                        // Like the checks below, this skips any value that starts with the opening
                        // character or ends with the closing one, wrapped or not.
                        if (!s.StartsWith(fieldQuoter[0].ToString()) && !s.EndsWith(fieldQuoter[1].ToString()))
                        {
                            if (!string.IsNullOrEmpty(s))
                            {
                                // The two tests overlap: "Juan" is wrapped by the first, "12a"
                                // only by the second, and after a wrap the second sees a quoter at
                                // s[0] and does nothing; "123" stays bare.
                                if (char.IsLetter(s[0]) && char.IsLetterOrDigit(s[s.Length - 1])) 
                                   s = fieldQuoter[0] + s + fieldQuoter[1];
                            }

                            if (!string.IsNullOrEmpty(s))
                            {
                                if (char.IsLetterOrDigit(s[0]) && char.IsLetter(s[s.Length - 1]))
                                    s = fieldQuoter[0] + s + fieldQuoter[1];
                            }
                        }
                    }
                }

            #endregion

            #region “If the value has the fields separator inside, it should be quoted”
            // With a comma separator, 1,5 becomes "1,5"; an empty separator is contained in every
            // string, so every value not yet wrapped gets wrapped.
            if (!s.StartsWith(fieldQuoter[0].ToString()) && !s.EndsWith(fieldQuoter[1].ToString()))
                    if(s.Contains(fieldSeparator))
                        s = fieldQuoter[0] + s + fieldQuoter[1];

            #endregion

            #region “If the value has start or end with blank spaces, it should be quoted”
            // When Trim is on, the spaces at both ends are already gone, so this check cannot
            // fire.
            if(!s.StartsWith(fieldQuoter[0].ToString()) && !s.EndsWith(fieldQuoter[1].ToString()))
                if (s.StartsWith(" ") || s.EndsWith(" "))
                    s = fieldQuoter[0] + s + fieldQuoter[1];

            #endregion

            // CR LF is replaced first so it yields one space, not two: a, CR LF, b becomes "a b".
            // This runs after the wrap checks, so wrapping was decided on the text with its
            // breaks.
            if (conf.RemoveCLRF)
            {
                    s = s.Replace("\r\n", " ");
                    s = s.Replace("\r", " ");
                    s = s.Replace("\n", " ");
            }
            else
            {
                #region “If the value has a line break inside, it should be quoted”
                // Matches only Environment.NewLine, which on Windows is CR LF, so a lone LF or CR
                // causes no wrap there.
                if (!s.StartsWith(fieldQuoter[0].ToString()) && !s.EndsWith(fieldQuoter[1].ToString()))
                    if(s.Contains(Environment.NewLine))
                        s = fieldQuoter[0] + s + fieldQuoter[1];
                #endregion
            }

            return s;
        }

        public static object HandleNullProps(this object s)
        {
            if (s == null)
                return string.Empty;
            else
                return s;
        }

        /// <summary>
        /// Expects s to be a PropertyInfo read from entity; a null property value gives
        /// string.Empty, while any exception, including s not being a PropertyInfo, gives null.
        /// </summary>
        public static object GetValueOrDefault(this object s, object entity)
        {
            try
            {
                PropertyInfo pinfo = s as PropertyInfo;
                if (pinfo.GetValue(entity) == null)
                    return string.Empty;
                else
                    return pinfo.GetValue(entity);
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
        public static string TransformNull(this object s)
        {
            try
            {
                if (s == null)
                {
                    return "";
                }

                // Numbers and any other type, for example bool or DateTime, are written with
                // ToString.
                return s.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Matched by exact runtime type, so float, byte and other numeric types are treated as
        /// plain text by ToExcelValue and FormatCsvData.
        /// </summary>
        public static Type[] Numbertypes = new Type[]
                        {
                            typeof(short),
                            typeof(decimal?),
                            typeof(decimal),
                            typeof(int),
                            typeof(long),
                            typeof(double)
                        };

        #region Excel
        /// <summary>
        /// Finds text by a linear scan over the items' InnerText and returns its zero-based index;
        /// when absent, the counter already equals the item count, so after appending it is the new
        /// item's index, e.g. 3 existing items give 3.
        /// </summary>
        public static int InsertSharedStringItem(string text, SharedStringTablePart shareStringPart)
        {
            // If the part does not contain a SharedStringTable, create one.
            if (shareStringPart.SharedStringTable == null)
            {
                shareStringPart.SharedStringTable = new SharedStringTable();
            }

            int i = 0;

            // Iterate through all the items in the SharedStringTable. If the text already exists, return its index.
            foreach (SharedStringItem item in shareStringPart.SharedStringTable.Elements<SharedStringItem>())
            {
                if (item.InnerText == text)
                {
                    return i;
                }

                i++;
            }

            // The text does not exist in the part. Create the SharedStringItem and return its index.
            shareStringPart.SharedStringTable.AppendChild(new SharedStringItem(new DocumentFormat.OpenXml.Spreadsheet.Text(text)));
            shareStringPart.SharedStringTable.Save();

            return i;
        }

        #endregion

        /// <summary>
        /// For number types every comma becomes a period, so 1,5 from a comma culture is written
        /// 1.5; other values keep ToString and null gives an empty string.
        /// </summary>
        public static string ToExcelValue(this object s)
        {
            if (s == null)
            {
                return string.Empty;
            }
            else
            {
                var t = s.GetType();

                if (Numbertypes.Contains(t))
                    return s.ToString().Replace(",", ".");
                else
                    return s.ToString();
            }
        }

        /// <summary>
        /// Null returns an empty string without quoting. Example: 3.456m with DecimalPlaces 2
        /// formats as 3.46 under "0.00", becomes 3,46 with DecimalSeparator ",", and QuoteName then
        /// wraps it when QuoteFields is on and the separator is a comma.
        /// </summary>
        public static string FormatCsvData(this object s, Field field, FieldsToExportConfiguration conf)
        {
            string data = string.Empty;
            if (s == null)
                return "";

            if (Numbertypes.Contains(s.GetType()))
            {
                if (field.DecimalPlaces > 0)
                {
                    var format = "0." + new string('0', field.DecimalPlaces);
                    // Convert.ToDecimal throws OverflowException for a double outside the decimal
                    // range.
                    if (Numbertypes.Contains(s.GetType()))
                        data = Convert.ToDecimal(s).ToString(format).Replace(",", conf.DecimalSeparator).Replace(".", conf.DecimalSeparator);
                    else
                        data = s.ToString().Replace(",", conf.DecimalSeparator).Replace(".", conf.DecimalSeparator);
                }
                else
                {
                    // With zero decimal places the number keeps the current culture's ToString and
                    // DecimalSeparator is not applied.
                    data = s.ToString();
                }
            }
            else
                data = s.ToString();


            data = data.QuoteName(conf, field.FieldHeader);

            return data;
        }
    }
}
