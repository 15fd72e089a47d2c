/*
 * Wraps a pivot table and shows one page of its row keys and one page of its column keys, each
 * chosen by a Page with Offset and Limit. The first read of RowKeys or ColumnKeys slices the inner
 * keys and caches the result. When IncludePrevNextGroups is on, a "prev" key goes in front and a
 * "next" key at the end, both built from PagerKey values. GetValue gives cells with such keys a
 * placeholder aggregator showing PrevNextValueText, and passes every other cell to the inner
 * table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NReco.PivotData.Output;

namespace NReco.PivotData
{
    /// <summary>
    /// IPivotTable implementation with pagination support.
    /// </summary>
    public class PaginatePivotTable : IPivotTable
    {
        IPivotTable pivotTable;
        /// <summary>
        /// Read each time a placeholder's value is requested, so a change takes effect even after
        /// construction.
        /// </summary>
        public string PrevNextValueText { get; set; }
        /// <summary>
        /// Read only while the keys are computed; since that result is cached, the flag must be set
        /// before the first RowKeys or ColumnKeys access.
        /// </summary>
        public bool IncludePrevNextGroups { get; set; }

        /// <summary>
        /// Defaults show "..." in pager cells and include prev and next keys. For a composite
        /// aggregator factory, the placeholder becomes a CompositeAggregator that holds the same
        /// PagerAggregator once per factory, so it has as many parts as the real cell values; three
        /// factories give three slots.
        /// </summary>
        public PaginatePivotTable(IPivotTable pivotTable, Page rowPage, Page columnPage) {
            this.pivotTable = pivotTable;
            this.rowPage = rowPage;
            this.columnPage = columnPage;
            PrevNextValueText = "...";
            IncludePrevNextGroups = true;

            var isComposite = pivotTable.PivotData.AggregatorFactory is CompositeAggregatorFactory;
            var totFactories = isComposite ? ((CompositeAggregatorFactory)pivotTable.PivotData.AggregatorFactory).Factories.Length : 1;
            NullAggregator = new PagerAggregator(this);
            if (isComposite) {
                var nullAggrList = new IAggregator[totFactories];
                for (int i = 0; i < nullAggrList.Length; i++)
                    nullAggrList[i] = NullAggregator;
                NullAggregator = new CompositeAggregator(nullAggrList);
            }
        }

        /// <summary>
        /// Set once by Recalculate and never reset, so the Page values at the first key access
        /// decide both pages for the lifetime of this wrapper.
        /// </summary>
        bool calculated = false;
        ValueKey[] rowKeys, colKeys;
        Page rowPage, columnPage;
        IAggregator NullAggregator;

        void Recalculate() {
            if (calculated)
                return;
            rowKeys = paginateKeys(pivotTable.RowKeys, rowPage, pivotTable.Rows.Length);
            colKeys = paginateKeys(pivotTable.ColumnKeys, columnPage, pivotTable.Columns.Length);
            calculated = true;
        }

        /// <summary>
        /// Return pagination/prev-next GroupKey for specified dimension
        /// </summary>
        /// <param name="prevNextInfo"></param>
        /// <param name="keysLength"></param>
        /// <returns></returns>
        ValueKey buildPageKeys(PagerKey prevNextInfo, int keysLength) {
            // Repeats one PagerKey for every dimension so the marker key has the same length as
            // real keys; with two row dimensions the row marker is [pager, pager].
            var prevNextPart = new object[keysLength];
            for (int i = 0; i < prevNextPart.Length; i++)
                prevNextPart[i] = prevNextInfo;
            return new ValueKey(prevNextPart);
        }

        /// <summary>
        /// Returns origKeys itself when everything fits on a first page, as with the default Page
        /// of offset 0 and limit Int32.MaxValue.
        /// </summary>
        ValueKey[] paginateKeys(ValueKey[] origKeys, Page page, int partKeyLength) {
            var limit = page.Limit;
            var offset = page.Offset;
            if (origKeys.Length <= limit && offset == 0)
                return origKeys;

            // The long type keeps offset + limit from overflowing when Limit is Int32.MaxValue and
            // Offset is positive.
            var lastPart = (long)offset + limit;
            var hasPrev = offset > 0;
            var hasNext = lastPart < origKeys.Length;
            // With 25 keys, offset 10 and limit 10, lastPart is 20 and 10 keys are taken, with
            // both prev and next. This gives 12 slots: prev at 0 pointing to offset 0, keys 10 to
            // 19, and next at 11 pointing to offset 20. With offset 20 only 25 - 20 = 5 keys
            // remain and there is no next. With offset 30 the count clamps to 0 and only the prev
            // key, pointing to offset 20, is returned.
            var partKeysCount = Math.Max(0, lastPart <= origKeys.Length ? limit : origKeys.Length - offset);
            var totKeysForArrayRequired = partKeysCount;
            var arrMargin = 0;
            if (IncludePrevNextGroups)
            {
                if (hasPrev)
                {
                    totKeysForArrayRequired += 1;
                    // Shifts the copied keys right by one to leave slot 0 for the prev key.
                    arrMargin += 1;
                }
                if (hasNext)
                {
                    totKeysForArrayRequired += 1;
                }
            }
            var result = new ValueKey[totKeysForArrayRequired];
            if (partKeysCount > 0)
            {
                Array.Copy(origKeys, offset, result, arrMargin, partKeysCount);
            }
            if (IncludePrevNextGroups) {
                if (hasPrev)
                    result[0] = buildPageKeys(new PagerKey("prev", Math.Max(0,offset - limit), limit, origKeys.Length), partKeyLength);
                if (hasNext)
                    result[result.Length - 1] = buildPageKeys(new PagerKey("next", offset + limit, limit, origKeys.Length), partKeyLength);
            }

            return result;
        }

        public string[] Columns { get { return pivotTable.Columns; } }
        public string[] Rows { get { return pivotTable.Rows; } }

        public ValueKey[] ColumnKeys
        {
            get {
                Recalculate();
                return colKeys;
            }
        }
        public ValueKey[] RowKeys
        {
            get {
                Recalculate();
                return rowKeys;
            }
        }

        public IPivotData PivotData
        {
            get { return pivotTable.PivotData; }
        }

        /// <summary>
        /// Checks only the first part of the key; buildPageKeys fills every part with the same
        /// PagerKey, so the first part is enough.
        /// </summary>
        private bool HasBuiltInKeys(ValueKey keyValues)
        {
            return keyValues != null
                && keyValues.DimKeys.Length > 0
                && keyValues.DimKeys[0] is PagerKey;
        }

        /// <summary>
        /// Cells on a prev or next row or column get the placeholder, so the inner table is never
        /// asked for them.
        /// </summary>
        public IAggregator GetValue(ValueKey rowKey, ValueKey colKey)
        {
            if (HasBuiltInKeys(rowKey) || HasBuiltInKeys(colKey))
                return NullAggregator;
            return pivotTable.GetValue(rowKey, colKey);
        }

        #region PagerKey

        /// <summary>
        /// A Page that also carries the marker type ("prev" or "next") and the total key count. Its
        /// value and ToString are empty, so the header has no label, while the attributes give the
        /// HTML writer the type, the target offset and the count. A trial title attribute is added
        /// when CheckLicense returns false.
        /// </summary>
        internal class PagerKey : Page, PivotCore.ILicensed, PivotTableHtmlWriter.IStatValueSource
        {
            string type;
            int count;
            internal PagerKey(string type, int offset, int limit, int origKeysCount) : base(offset, limit) {
                this.type = type;
                this.count = origKeysCount;
            }

            public string GetValue()
            {
                return string.Empty;
            }

            public IEnumerable<KeyValuePair<string, string>> GetAttributesSource() {
                    var value = new[] {
                    new KeyValuePair<string, string>("data-key-type", type)
                    ,new KeyValuePair<string, string>("data-offset", Offset.ToString())
                    ,new KeyValuePair<string, string>("data-count", count.ToString())
                };
                // CheckLicense is evaluated on every call, so it can also throw here when the
                // stored license data no longer match the validated length.
                if (License.Validator.CheckLicense())
                    return value;
                return value.Concat(new KeyValuePair<string, string>[] {
                    new KeyValuePair<string, string>("title", "PivotData Toolkit TRIAL")
                });
            }

            public override string ToString()
            {
                return string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Placeholder aggregator: Value reads the owner's PrevNextValueText at call time and Count
        /// is 0. Push, Merge and GetState throw NotSupportedException, so it must never be fed data
        /// or merged.
        /// </summary>
        internal class PagerAggregator : IAggregator, PivotTableHtmlWriter.IStatValueSource
        {
            PaginatePivotTable owner;
            internal PagerAggregator(PaginatePivotTable owner) {
                this.owner = owner;
            }

            public void Push(object v, Func<object, string, object> getValue)
            {
                throw new NotSupportedException();
            }

            public object Value
            {
                get { return owner.PrevNextValueText; }
            }

            public ulong Count
            {
                get { return 0; }
            }

            public void Merge(IAggregator aggr)
            {
                throw new NotSupportedException();
            }

            public object GetState()
            {
                throw new NotSupportedException();
            }

            string PivotTableHtmlWriter.IStatValueSource.GetValue() {
                return owner.PrevNextValueText;
            }

            IEnumerable<KeyValuePair<string, string>> PivotTableHtmlWriter.IStatValueSource.GetAttributesSource() {
                
                    // Marks the cell with the class pagerValue; data-value-index is present with a
                    // null value.
                    var value = new[] {
                    new KeyValuePair<string, string>("class", "pagerValue")
                    ,new KeyValuePair<string, string>("data-value-index", null)
                };
                if (License.Validator.CheckLicense())
                    return value;
                return value.Concat(new KeyValuePair<string, string>[] {
                    new KeyValuePair<string, string>("title", "PivotData Toolkit TRIAL")
                });
            }
        }

        /// <summary>
        /// The parameterless form covers everything: offset 0 and limit Int32.MaxValue, which
        /// paginateKeys returns unchanged.
        /// </summary>
        public class Page {
            public int Offset { get; set; }
            public int Limit { get; set; }
            public Page() {
                Offset = 0;
                Limit = Int32.MaxValue;
            }
            public Page(int offset, int limit) {
                Offset = offset;
                Limit = limit;
            }
        }
    }
}
