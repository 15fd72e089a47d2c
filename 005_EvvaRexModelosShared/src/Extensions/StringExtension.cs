using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace EvvaRex.Modelos.Shared.Extensions
{
    /// <summary>
    /// Text helpers. Those that return text give null back for a null text.
    /// </summary>
    public static class StringExtension
    {
        public static bool IsNullOrEmptyOrWhiteSpace(this string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }

        /// <summary>
        /// One address, name@domain.tld, by the same rule as CommonFuncs.IsValidMailList; null is
        /// not valid.
        /// </summary>
        public static bool IsValidEmail(this string text)
        {
            return text != null && System.Text.RegularExpressions.Regex.IsMatch(text, @"^([a-zA-Z0-9_\-\.]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,5}){1,25}$");
        }

        /// <summary>
        /// Same text once both are trimmed; with ignoreCase, upper and lower case are equal.
        /// </summary>
        public static bool IsLike(this string text, string other, bool ignoreCase = false)
        {
            return string.Equals(text?.Trim(), other?.Trim(), ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        }

        /// <summary>
        /// "Canción" gives "Cancion".
        /// </summary>
        public static string RemoveDiacritics(this string text)
        {
            if (text == null)
                return null;
            var sb = new StringBuilder();
            foreach (var c in text.Normalize(NormalizationForm.FormD))
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    sb.Append(c);
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// "ModificarInteresesCuentaCorriente" gives "Modificar Intereses Cuenta Corriente": a space
        /// goes before each capital that follows a lower-case letter or a digit.
        /// </summary>
        public static string UpperSeparatedToSpaceSeparated(this string text)
        {
            if (text == null)
                return null;
            var sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (i > 0 && char.IsUpper(text[i]) && (char.IsLower(text[i - 1]) || char.IsDigit(text[i - 1])))
                    sb.Append(' ');
                sb.Append(text[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Each word with a capital initial and the rest in lower case: "JUAN PÉREZ" gives "Juan Pérez".
        /// </summary>
        public static string ToPropper(this string text)
        {
            return text == null ? null : CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.ToLower());
        }

        /// <summary>
        /// Keeps letters and digits only; spaces are kept too when removeSpaces is false.
        /// </summary>
        public static string RemoveSpecials(this string text, bool removeSpaces = true)
        {
            return text == null ? null : new string(text.Where(c => char.IsLetterOrDigit(c) || (!removeSpaces && c == ' ')).ToArray());
        }

        /// <summary>
        /// A header turned into an identifier (column alias, property name): accents removed and
        /// only letters, digits and '_' kept, so "Identificación (Obligatorio)" gives
        /// "IdentificacionObligatorio".
        /// </summary>
        public static string StringToObjectName(this string text)
        {
            return text == null ? null : new string(text.RemoveDiacritics().Where(c => char.IsLetterOrDigit(c) || c == '_').ToArray());
        }

        public static bool IsBase64(this string text)
        {
            // Convert.FromBase64String, as .NET Framework (net48) has no TryFromBase64String
            if (text == null) return false;
            try { Convert.FromBase64String(text); return true; }
            catch (FormatException) { return false; }
        }

        /// <summary>
        /// True when the text reads as a decimal number.
        /// </summary>
        public static bool IsNumericString(this string text)
        {
            return decimal.TryParse(text, out _);
        }

        /// <summary>
        /// True when the text has at least one character and all of them are digits.
        /// </summary>
        public static bool IsOnlyNumbers(this string text)
        {
            return !string.IsNullOrEmpty(text) && text.All(char.IsDigit);
        }

        /// <summary>
        /// Removes carriage returns and line feeds at both ends.
        /// </summary>
        public static string TrimCrLf(this string text)
        {
            return text?.Trim('\r', '\n');
        }

        /// <summary>
        /// Removes every carriage return and line feed.
        /// </summary>
        public static string RemoveReturn(this string text)
        {
            return text?.Replace("\r", string.Empty).Replace("\n", string.Empty);
        }

        /// <summary>
        /// Removes carriage returns that are not followed by a line feed.
        /// </summary>
        public static string RemoveBareCR(this string text)
        {
            if (text == null)
                return null;
            var sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
                if (text[i] != '\r' || (i + 1 < text.Length && text[i + 1] == '\n'))
                    sb.Append(text[i]);
            return sb.ToString();
        }

        /// <summary>
        /// Removes the parentheses around a SQL Server default: "((0))" gives "0".
        /// </summary>
        public static string TrimParentesis(this string text)
        {
            return text?.Trim('(', ')');
        }

        /// <summary>
        /// The number in the text, or 0 when it holds none.
        /// </summary>
        public static int GetIntFromString(this string text)
        {
            return int.TryParse(text?.Trim(), out var value) ? value : 0;
        }

        /// <summary>
        /// true/1/si and false/0/no, in any case; null when the text is none of them.
        /// </summary>
        public static bool? StringToBool(this string text)
        {
            switch (text?.Trim().ToLower())
            {
                case "true":
                case "1":
                case "si":
                case "sí":
                    return true;
                case "false":
                case "0":
                case "no":
                    return false;
                default:
                    return null;
            }
        }

        /// <summary>
        /// As StringToBool, with false for a text that is not a boolean.
        /// </summary>
        public static bool GetBoolFromString(this string text)
        {
            return text.StringToBool() ?? false;
        }

        /// <summary>
        /// True for a JSON object or array ("{...}" or "[...]") that parses.
        /// </summary>
        public static bool IsValidJson(this string text)
        {
            var json = text?.Trim();
            if (string.IsNullOrEmpty(json) || !((json.StartsWith("{") && json.EndsWith("}")) || (json.StartsWith("[") && json.EndsWith("]"))))
                return false;
            try
            {
                JToken.Parse(json);
                return true;
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                return false;
            }
        }

        /// <summary>
        /// Cuts the text into pieces of the given length; the last piece keeps what is left.
        /// </summary>
        public static List<string> Split(this string text, int length)
        {
            var pieces = new List<string>();
            for (int i = 0; i < text.Length; i += length)
                pieces.Add(text.Substring(i, Math.Min(length, text.Length - i)));
            return pieces;
        }


        public static string ToJson<T>(this T value) => JsonConvert.SerializeObject(value);

        public static T FromJson<T>(this string json) => JsonConvert.DeserializeObject<T>(json);

        /// <summary>
        /// How alike two texts are, from 0 to 1: one less the edit distance (Levenshtein) over
        /// the longer length, ignoring case, accents and surrounding spaces. Equal texts give 1.
        /// </summary>
        public static decimal PorcentajeSimilitud(this string text, string other)
        {
            var a = (text ?? string.Empty).Trim().RemoveDiacritics().ToUpperInvariant();
            var b = (other ?? string.Empty).Trim().RemoveDiacritics().ToUpperInvariant();
            if (a == b) return decimal.One;
            var previous = new int[b.Length + 1];
            var current = new int[b.Length + 1];
            for (int j = 0; j <= b.Length; j++) previous[j] = j;
            for (int i = 1; i <= a.Length; i++)
            {
                current[0] = i;
                for (int j = 1; j <= b.Length; j++)
                    current[j] = Math.Min(Math.Min(current[j - 1] + 1, previous[j] + 1), previous[j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
                (previous, current) = (current, previous);
            }
            return decimal.One - (decimal)previous[b.Length] / Math.Max(a.Length, b.Length);
        }

        /// <summary>
        /// Cuts the text to the 450 characters (900 bytes of nvarchar) that a SQL Server index key
        /// holds.
        /// </summary>
        public static string TrimToSqlIndexSize(this string text) => text != null && text.Length > 450 ? text.Substring(0, 450) : text;
    
        /// <summary>
        /// The text cut into pieces of size characters from the left, joined by separator:
        /// "900123456" by 3 with "-" gives "900-123-456" (the last piece may be shorter).
        /// </summary>
        public static string StringSplitBySize(this string text, int size, string separator)
        {
            if (text == null) return null;
            text = text.Trim();
            var partes = new List<string>();
            for (int i = 0; i < text.Length; i += size)
                partes.Add(text.Substring(i, Math.Min(size, text.Length - i)));
            return string.Join(separator, partes);
        }

        /// <summary>
        /// The text without its control characters (tabs, line breaks and the like).
        /// </summary>
        public static string RemoveControlCharacters(this string text) => text == null ? null : new string(text.Where(c => !char.IsControl(c)).ToArray());
}
}
