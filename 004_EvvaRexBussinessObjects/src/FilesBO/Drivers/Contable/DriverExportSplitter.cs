/*
 * Cuts a list of driver rows into parts, one per output file, bounded by a record limit. Without a
 * key selector, rows are simply chunked in order. With a selector, rows are first grouped by
 * normalised document key in first-seen order, so rows of one document gather together even when
 * they are not adjacent. Whole documents are then packed greedily into a running part, which is
 * flushed when the next document would overflow it. A document larger than the limit is cut on its
 * own into limit-sized chunks, and its key is recorded in HardSplitDocumentIds.
 */
using EvvaRex.Modelos.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    /// <summary>
    /// Result of splitting driver rows into parts.
    /// </summary>
    public class DriverExportSplitResult<T>
    {
        /// <summary>
        /// Each inner list becomes one file, in this order.
        /// </summary>
        public List<List<T>> Parts { get; set; } = new List<List<T>>();
        /// <summary>
        /// Holds the trimmed keys (empty for blank keys) of documents that had to be spread over
        /// several parts. No key appears twice, ignoring case.
        /// </summary>
        public List<string> HardSplitDocumentIds { get; set; } = new List<string>();

        public DriverExportSplitResult() { }
    }

    /// <summary>
    /// Splits driver rows by MAXIMO_REGISTROS. StrIdDocumentos groups stay together until the limit forces a split.
    /// </summary>
    public static class DriverExportSplitter
    {
        public static DriverExportSplitResult<T> Split<T>(
            IList<T> rows,
            int? maxRecords,
            Func<T, string> documentKeySelector = null)
        {
            var result = new DriverExportSplitResult<T>();
            // Null rows are treated as an empty list.
            var all = rows ?? (IList<T>)Array.Empty<T>();

            // With no positive limit or no rows, the result is exactly one part, possibly empty,
            // so callers always have one part to write.
            if (maxRecords.IsZeroOrNull() || maxRecords.Value <= 0 || all.Count == 0)
            {
                result.Parts.Add(all.ToList());
                return result;
            }

            int limit = maxRecords.Value;

            if (documentKeySelector == null)
            {
                SplitByRows(all, limit, result);
                return result;
            }

            SplitByDocument(all, limit, documentKeySelector, result);
            return result;
        }

        private static void SplitByRows<T>(IList<T> rows, int limit, DriverExportSplitResult<T> result)
        {
            for (int offset = 0; offset < rows.Count; offset += limit)
            {
                // For example, 25 rows with a limit of 10 give parts of 10, 10 and 5.
                int take = Math.Min(limit, rows.Count - offset);
                var part = new List<T>(take);
                for (int i = 0; i < take; i++)
                    part.Add(rows[offset + i]);
                result.Parts.Add(part);
            }
        }

        private static void SplitByDocument<T>(
            IList<T> rows,
            int limit,
            Func<T, string> documentKeySelector,
            DriverExportSplitResult<T> result)
        {
            var groups = GroupDocumentsInOrder(rows, documentKeySelector);
            var current = new List<T>();

            foreach (var document in groups)
            {
                // The pending part is flushed first so the chunks of an oversized document never
                // share a part with other documents. Packing then resumes with an empty current
                // part.
                if (document.Count > limit)
                {
                    FlushCurrent(current, result);
                    HardSplitDocument(document, limit, documentKeySelector, result);
                    continue;
                }

                // For example, with a limit of 10, a current part of 7 and a next document of 4:
                // 11 exceeds 10, so the 7 are flushed and the new part starts with the 4. A
                // document that exactly fills the remaining room still joins the current part.
                if (current.Count > 0 && current.Count + document.Count > limit)
                    FlushCurrent(current, result);

                current.AddRange(document);
            }

            // This flushes the last partly filled part. FlushCurrent ignores an empty list, so no
            // empty trailing part is added.
            FlushCurrent(current, result);
        }

        private static List<List<T>> GroupDocumentsInOrder<T>(
            IList<T> rows,
            Func<T, string> documentKeySelector)
        {
            var groups = new List<List<T>>();
            // Keys are compared ignoring case, so "ab" and "AB" form one document. Null and blank
            // keys normalise to the empty string, so all rows without a key form a single group.
            var index = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

            foreach (var row in rows)
            {
                string key = NormalizeKey(documentKeySelector(row));
                if (!index.TryGetValue(key, out int groupIndex))
                {
                    groupIndex = groups.Count;
                    index[key] = groupIndex;
                    groups.Add(new List<T>());
                }

                groups[groupIndex].Add(row);
            }

            return groups;
        }

        private static void HardSplitDocument<T>(
            List<T> document,
            int limit,
            Func<T, string> documentKeySelector,
            DriverExportSplitResult<T> result)
        {
            // The first row's key stands for the whole group, since grouping put only rows with
            // the same normalised key together.
            string key = NormalizeKey(documentKeySelector(document[0]));
            if (!result.HardSplitDocumentIds.Any(id => string.Equals(id, key, StringComparison.OrdinalIgnoreCase)))
                result.HardSplitDocumentIds.Add(key);

            for (int offset = 0; offset < document.Count; offset += limit)
            {
                int take = Math.Min(limit, document.Count - offset);
                result.Parts.Add(document.GetRange(offset, take));
            }
        }

        private static void FlushCurrent<T>(List<T> current, DriverExportSplitResult<T> result)
        {
            if (current.Count == 0)
                return;

            // A copy is stored because current is cleared and reused for the next part.
            result.Parts.Add(new List<T>(current));
            current.Clear();
        }

        private static string NormalizeKey(string key)
        {
            return string.IsNullOrWhiteSpace(key) ? string.Empty : key.Trim();
        }
    }
}
