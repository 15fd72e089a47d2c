/*
 * Turns a driver's catalog rows for one origin into a single SQL SELECT text. Fields are filtered
 * to the origin and ordered by Orden, and each is rendered as "source as alias". The list is
 * placed over the origin's Vista, with an optional where on QueryKey. Ordering comes from fields
 * with a positive OrderBy and passes through DriverExportSplitKey, so the split-key origin also
 * gets StrIdDocumentoFinal selected and sorted first. Any catalog problem (empty Vista, no fields,
 * or a field with no header, source or alias) stops the build with an InvalidOperationException
 * naming the driver, origin and Orden values instead of returning a partial query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    /// <summary>
    /// Centralized driver-SQL builder. Built only from catalog fields (ordered by ORDEN); no dynamic EF.
    /// </summary>
    public static class DriverExportQueryBuilder
    {
        /// <summary>
        /// Builds the export SQL: validates every selected field from catalog and throws an actionable exception
        /// (DriverId, Vista, field order, missing FieldSource) instead of silently emitting an empty select.
        /// </summary>
        public static string Build(
            List<EvvaRex_ContabilidadDrivers_Fields> fields,
            EvvaRex_ContabilidadDrivers_Origenes origin,
            int idOrigen)
        {
            // A null origin is rejected first, because the driver id, Vista and QueryKey are all
            // read from it.
            if (origin == null) throw new ArgumentNullException("origin");

            var driverId = origin.IdDriver;
            var vistaRaw = (origin.Vista ?? string.Empty).Trim();
            var driverIdLabel = driverId.ToString();
            // For example, idOrigen 2 with Vista "vwMov" gives "IdOrigen=2, Vista='vwMov'". This
            // label is used in the error raised when no fields are found.
            var vistaLabel = string.IsNullOrWhiteSpace(vistaRaw) ? $"IdOrigen={idOrigen}" : $"IdOrigen={idOrigen}, Vista='{vistaRaw}'";

            // A lone "." is rejected together with a blank value because either would leave the
            // FROM clause without a usable source.
            if (string.IsNullOrWhiteSpace(vistaRaw) || vistaRaw == ".")
            {
                throw new InvalidOperationException(
                    $"Driver catalog invalid: IdDriver={driverIdLabel}, IdOrigen={idOrigen}. " +
                    "Vista is empty or '.' (EvvaRex_ContabilidadDrivers_Origenes.Vista). " +
                    "Fix the origen catalog before exporting.");
            }

            // A null list counts as empty, so it reaches the "no rows" error below. Null entries
            // and fields of other origins are dropped, and sorting by Orden fixes the column order
            // of the select list.
            var fieldsToQuery = (fields ?? new List<EvvaRex_ContabilidadDrivers_Fields>())
                .Where(x => x != null && x.IdOrigen == idOrigen)
                .OrderBy(o => o.Orden)
                .ToList();

            if (fieldsToQuery.Count == 0)
            {
                throw new InvalidOperationException(
                    $"Driver catalog invalid: IdDriver={driverIdLabel}, {vistaLabel}. " +
                    "No rows in EvvaRex_ContabilidadDrivers_Fields for this origin. " +
                    "Populate FieldHeaders (or regenerate the T4 driver from a DB that has them).");
            }

            // BuildSelectList throws if any field is unusable, so the rest of this method always
            // works with a complete column list.
            var query = BuildSelectList(fieldsToQuery, driverId, idOrigen, vistaRaw);

            string full_query =
                $"select {query} " +
                $"\n  from {vistaRaw} " + "\n ";

            // QueryKey serves as both the column and the parameter name, so " IdDoc " becomes "
            // where IdDoc = @IdDoc ". The caller must therefore supply a parameter with that exact
            // name.
            if (!string.IsNullOrWhiteSpace(origin.QueryKey))
                full_query += $" where {origin.QueryKey.Trim()} = @{origin.QueryKey.Trim()} ";

            // The sort key here is OrderBy, not Orden, and only fields with OrderBy above zero
            // take part. Each one is mapped through the same StringToObjectName call used for
            // select aliases, so ORDER BY refers to the aliases in the select list.
            var orderAliases = fieldsToQuery
                .Where(x => x.OrderBy > 0 && !string.IsNullOrWhiteSpace(x.FieldHeader))
                .OrderBy(o => o.OrderBy)
                .Select(x => x.FieldHeader.StringToObjectName())
                .Where(k => !string.IsNullOrWhiteSpace(k))
                .ToList();

            // This yields an empty string when there are no aliases and the origin is not the
            // split origin. For the split origin it puts StrIdDocumentoFinal first and skips
            // case-insensitive duplicates.
            full_query += DriverExportSplitKey.ComposeOrderByClause(idOrigen, orderAliases);
            // This runs after ORDER BY is appended, because it only inserts a column before the
            // first " from ". For other origins the query comes back unchanged.
            full_query = DriverExportSplitKey.EnsureSelectedInQuery(full_query, idOrigen);

            return full_query;
        }

        /// <summary>
        /// Problems are collected instead of thrown at the first one, so a single exception lists
        /// every bad field. Usable fields are joined with commas, for example " a as A \n , b as B
        /// \n ", and the result is then trimmed.
        /// </summary>
        private static string BuildSelectList(
            List<EvvaRex_ContabilidadDrivers_Fields> fieldsToQuery,
            int idDriver,
            int idOrigen,
            string vista)
        {
            var issues = new List<string>();
            string selectedlist = null;
            int usableCount = 0;

            foreach (EvvaRex_ContabilidadDrivers_Fields thisField in fieldsToQuery)
            {
                string fieldHeader = thisField.FieldHeader;
                // A field without a header has no alias to be selected under, so it is recorded as
                // an issue.
                if (string.IsNullOrWhiteSpace(fieldHeader))
                {
                    issues.Add($"Orden={thisField.Orden}: FieldHeader is empty");
                    continue;
                }

                string fieldSource = ResolveFieldSource(thisField);
                if (string.IsNullOrWhiteSpace(fieldSource))
                {
                    issues.Add(
                        $"Orden={thisField.Orden}, FieldHeader='{fieldHeader}', FieldSourceType={thisField.FieldSourceType}: FieldSource is empty");
                    continue;
                }

                string alias = fieldHeader.StringToObjectName();
                if (string.IsNullOrWhiteSpace(alias))
                {
                    issues.Add($"Orden={thisField.Orden}, FieldHeader='{fieldHeader}': alias resolved empty");
                    continue;
                }

                string part = $" {fieldSource} as {alias} \n ";
                // The first part starts the list, and every later part is preceded by a comma.
                selectedlist = selectedlist == null ? part : selectedlist + "," + part;
                usableCount++;
            }

            // One bad field aborts the whole export, even when the other fields are usable.
            if (issues.Count > 0)
            {
                var msg = new StringBuilder();
                msg.Append($"Driver catalog invalid: IdDriver={idDriver}, IdOrigen={idOrigen}, Vista='{vista}'. ");
                msg.Append($"{issues.Count} field(s) cannot be exported: ");
                msg.Append(string.Join("; ", issues));
                msg.Append(". Fix EvvaRex_ContabilidadDrivers_Fields (FieldHeader / FieldSource) before exporting.");
                throw new InvalidOperationException(msg.ToString());
            }

            if (usableCount == 0 || string.IsNullOrWhiteSpace(selectedlist))
            {
                throw new InvalidOperationException(
                    $"Driver catalog invalid: IdDriver={idDriver}, IdOrigen={idOrigen}, Vista='{vista}'. " +
                    "No usable FieldHeaders after validation.");
            }

            // Trimming removes the leading space and the trailing newline, so Build's "select
            // {query} " controls the spacing.
            return selectedlist.Trim();
        }

        /// <summary>
        /// Resolves the SELECT expression for a catalog field.
        /// Date/DateTime ("Fecha") fields must be returned as raw SQL date columns; do not wrap with CONVERT.
        /// </summary>
        private static string ResolveFieldSource(EvvaRex_ContabilidadDrivers_Fields thisField)
        {
            // Consulta, Columna and any unlisted type return FieldSource untouched. For Fijo, a
            // blank source gives null, which BuildSelectList reports; a FieldType of "string" is
            // trimmed and quoted (" MXN " becomes "'MXN'"), and anything else is trimmed only (" 0
            // " becomes "0").
            switch (thisField.FieldSourceType)
            {
                case (int)DriverConstants.FIELDSOURCETYPE.Consulta:
                case (int)DriverConstants.FIELDSOURCETYPE.Columna:
                    return thisField.FieldSource;
                case (int)DriverConstants.FIELDSOURCETYPE.Fijo:
                    if (string.IsNullOrWhiteSpace(thisField.FieldSource)) return null;
                    return thisField.FieldType == "string"
                        ? "'" + thisField.FieldSource.Trim() + "'"
                        : thisField.FieldSource.Trim();
                default:
                    return thisField.FieldSource;
            }
        }
    }
}
