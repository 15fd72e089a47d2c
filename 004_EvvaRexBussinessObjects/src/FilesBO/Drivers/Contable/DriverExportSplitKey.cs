using EvvaRex.Modelos.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    /// <summary>
    /// Split-driver contract (MovimCont, IdOrigen = 2). The split key is computed in SQL and emitted
    /// by the driver SELECT as <see cref="PropertyName"/> (StrIdDocumentoFinal); the CSV exporter drops
    /// that extra column locally via <see cref="ExcludeFromExport"/>.
    /// </summary>
    public static class DriverExportSplitKey
    {
        /// <summary>Split-key property name emitted by split drivers (SQL alias).</summary>
        public const string PropertyName = "StrIdDocumentoFinal";

        /// <summary>Origen catalog Id for split drivers (MovimCont).</summary>
        public const int MovimientoOrigenId = 2;

        public static bool IsMovimientoOrigen(int idOrigen)
        {
            return idOrigen == MovimientoOrigenId;
        }

        /// <summary>
        /// Ensures generated driver SQL returns StrIdDocumentoFinal as a selected alias.
        /// Inserts a deterministic column before the FROM clause when missing; preserves the
        /// rest of the query (where, order by) unchanged.
        /// </summary>
        public static string EnsureSelectedInQuery(string queryFull, int idOrigen)
        {
            // Only the movement origin needs the key; queries without a detectable FROM are
            // returned unchanged.
            if (!IsMovimientoOrigen(idOrigen) || string.IsNullOrWhiteSpace(queryFull))
                return queryFull;

            // The first whitespace-delimited "from" is taken, so a field expression containing "
            // from " (for example a subquery) would be treated as the clause start.
            int fromIndex = IndexOfFromClause(queryFull);
            if (fromIndex < 0)
                return queryFull;

            string selectPart = queryFull.Substring(0, fromIndex);

            // SELECT * already includes the key dynamically.
            if (Regex.IsMatch(selectPart, @"^\s*select\s+\*\s*$", RegexOptions.IgnoreCase))
                return queryFull;

            // Any whole-word mention of the key in the select list counts as present, even inside
            // a longer expression.
            if (SelectAlreadyIncludesSplitKey(selectPart))
                return queryFull;

            string fromPart = queryFull.Substring(fromIndex);
            string trimmedSelect = selectPart.TrimEnd();
            // The appended column reads StrIdDocumentoFinal from the view itself, so the view must
            // expose that column.
            return
                $"{trimmedSelect},\n" +
                $" StrIdDocumentoFinal as StrIdDocumentoFinal \n" +
                fromPart;
        }

        /// <summary>
        /// Builds ORDER BY with StrIdDocumentoFinal first for Documento split grouping when origin is MovimCont;
        /// additional aliases never duplicate StrIdDocumentoFinal.
        /// </summary>
        public static string ComposeOrderByClause(int idOrigen, IEnumerable<string> additionalOrderAliases)
        {
            var parts = new List<string>();
            // The split key always comes first for the movement origin; duplicate aliases are
            // skipped case-insensitively, keeping their first position.
            if (IsMovimientoOrigen(idOrigen))
                parts.Add(PropertyName);

            if (additionalOrderAliases != null)
            {
                foreach (var a in additionalOrderAliases)
                {
                    if (string.IsNullOrWhiteSpace(a))
                        continue;
                    var alias = a.Trim();
                    if (parts.Any(p => string.Equals(p, alias, StringComparison.OrdinalIgnoreCase)))
                        continue;
                    parts.Add(alias);
                }
            }

            // This yields an empty string when there are no parts, so no dangling "order by" is
            // emitted.
            return parts.Count == 0 ? string.Empty : " order by " + string.Join(",", parts);
        }

        /// <summary>
        /// Resolves the split-key accessor for rows that carry StrIdDocumentoFinal; null when not applicable.
        /// </summary>
        public static Func<T, string> DocumentKeySelectorOrNull<T>()
        {
            // The lookup ignores case to match the SQL alias regardless of how the row type spells
            // the property; it returns null when the type has no such property, which makes
            // splitting fall back to plain row counts.
            var prop = typeof(T).GetProperty(
                PropertyName,
                BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (prop == null)
                return null;

            return row =>
            {
                // Null rows and null values map to the empty key, so they group together as one
                // document.
                if (row == null) return string.Empty;
                var v = prop.GetValue(row);
                return v == null ? string.Empty : v.ToString();
            };
        }

        /// <summary>
        /// Split key accessor bound to origen rules: only split drivers (MovimCont) carry the reflected key property.
        /// </summary>
        public static Func<T, string> DocumentKeySelectorForOrigen<T>(int idOrigen)
        {
            return IsMovimientoOrigen(idOrigen) ? DocumentKeySelectorOrNull<T>() : null;
        }

        /// <summary>
        /// Drops the split-key column from CSV export (exclusion by normalized SQL property name).
        /// Driver SQL keeps the StrIdDocumentoFinal alias; only the CSV field list is filtered.
        /// </summary>
        public static void ExcludeFromExport(FieldsToExportConfiguration config)
        {
            if (config == null) return;

            if (config.ExcludedFields == null)
                config.ExcludedFields = new List<string>();

            // The exclusion is added at most once, compared case-insensitively.
            if (!config.ExcludedFields.Any(f => string.Equals(f, PropertyName, StringComparison.OrdinalIgnoreCase)))
                config.ExcludedFields.Add(PropertyName);

            if (config.FieldsList == null || config.FieldsList.Count == 0)
                return;

            // Fields are matched by header or by source after normalization, so a catalog field
            // that maps to the key is removed either way.
            config.FieldsList.RemoveAll(field => IsSplitKeyField(field));
        }

        /// <summary>Case-insensitive match for the split-key property name.</summary>
        public static bool IsSplitKeyPropertyName(string propertyName)
        {
            return string.Equals(propertyName, PropertyName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Matches a catalog field by header or source (normalized property name).</summary>
        public static bool IsSplitKeyField(Field field)
        {
            if (field == null) return false;

            var fieldHeader = field.FieldHeader?.StringToObjectName();
            var fieldSource = field.FieldSource?.StringToObjectName();

            return IsSplitKeyPropertyName(fieldHeader) || IsSplitKeyPropertyName(fieldSource);
        }

        /// <summary>
        /// Index of the first whitespace-delimited FROM keyword, taken as the FROM clause after the SELECT list.
        /// </summary>
        private static int IndexOfFromClause(string queryFull)
        {
            var m = Regex.Match(queryFull, @"\sfrom\s", RegexOptions.IgnoreCase);
            return m.Success ? m.Index : -1;
        }

        private static bool SelectAlreadyIncludesSplitKey(string selectPart)
        {
            // This first pattern is subsumed by the second one, which matches any whole-word
            // occurrence.
            if (Regex.IsMatch(
                selectPart,
                @"\bas\s+StrIdDocumentoFinal\b",
                RegexOptions.IgnoreCase))
            {
                return true;
            }

            return Regex.IsMatch(
                selectPart,
                @"\bStrIdDocumentoFinal\b",
                RegexOptions.IgnoreCase);
        }
    }
}
