/*
 * Wraps another pivot table and tints its cells with a background color taken from where each
 * value falls in a min/max range, for both HTML attributes and Excel export. GetValue fetches the
 * inner cell and picks the value that decides the color: the cell itself, or its row or column
 * total in the total modes. It passes that value to a HeatmapColorizer, which builds and caches
 * the range per row, per column or for the whole table. A white result leaves the cell as is; any
 * other color wraps it in a HeatmapAggregator.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Table.PivotTable;
using System.Runtime.CompilerServices;

using Aggregation;

namespace NReco.PivotData {
    public class HeatmapPivotTable : IPivotTable {

        public enum HeatmapMode {
            Table,
            Row,
            Column,
            RowTotal,
            ColumnTotal
        }

        HeatmapMode _Mode;
        public HeatmapMode Mode {
            get { return _Mode; }
            private set { _Mode = value; }
        }

        IPivotTable _InnerTable;
        int _MeasureIndex;
        bool _IsComposite;

        const uint RED = (0xFF << 16);
        const uint GREEN = (0xFF << 8);
        const uint BLUE = (0xFF);
        const uint WHITE = RED | GREEN | BLUE;

        /// <summary>
        /// Color used at the strongest end of the range, as 0xRRGGBB. The colorizer caches ranges
        /// rather than colors, so changing it affects later GetValue calls.
        /// </summary>
        uint _BaseColor;
        public uint BaseColor {
            get { return _BaseColor; }
            set { _BaseColor = value; }
        }

        Func<object,ValueKey,ValueKey,uint> GetCellBaseBackgroundValueToColorConverter;

        public HeatmapPivotTable(IPivotTable pivotTable, HeatmapMode heatmapMode) : this(pivotTable, heatmapMode, 0) {

        }

        /// <summary>
        /// Without a valid license, tables with more than 1000 column keys or 1000 row keys are
        /// rejected before anything is stored. measureIndex only matters when the pivot data uses a
        /// composite aggregator factory.
        /// </summary>
        public HeatmapPivotTable(IPivotTable pivotTable, HeatmapMode heatmapMode, int measureIndex) {
            if (!License.Validator.Valid) {
                if (pivotTable.ColumnKeys.Length > 1000)
                    throw License.Validator.LimitedVersionException("columns", 1000);
                if (pivotTable.RowKeys.Length > 1000)
                    throw License.Validator.LimitedVersionException("rows", 1000);
            }
            _InnerTable = pivotTable;
            BaseColor = RED;
            _MeasureIndex = measureIndex;
            _IsComposite = _InnerTable.PivotData.AggregatorFactory is CompositeAggregatorFactory;
            Mode = heatmapMode;
            GetCellBaseBackgroundValueToColorConverter = new HeatmapColorizer(this).ComputeColor;
        }

        /// <summary>
        /// Ordering used to find the range ends in GetCellColorContext; overriding it changes which
        /// values count as the extremes.
        /// </summary>
        protected virtual int Compare(object a, object b) {
            return NaturalSortKeyComparer.ReverseInstance.Compare(a,b);
        }

        internal class HeatmapColorizer {

            HeatmapPivotTable HeatmapTable;
            /// <summary>
            /// One range per context key. Mode only changes in the constructor, so each key's range
            /// is computed once from the inner table and then reused.
            /// </summary>
            Dictionary<ValueKey, ValueRange> ContextsCache = new Dictionary<ValueKey, ValueRange>();

            internal HeatmapColorizer(HeatmapPivotTable heatmapTable) {
                HeatmapTable = heatmapTable;
            }

            ValueKey GetContextsCacheByKey(ValueKey rowKey, ValueKey colKey) {
                switch (HeatmapTable.Mode) {
                    case HeatmapMode.Row:
                        return rowKey;
                    case HeatmapMode.Column:
                        return colKey;
                    default:
                        // for table and totals we're using common Empty1D context 
                        return ValueKey.Empty1D;
                }
            }

            IAggregator GetInnerAggregatorValueForHeatmap(IAggregator agg) {
                if (HeatmapTable._IsComposite) {
                    var cloneAgg = agg as CompositeAggregator;
                    if (cloneAgg != null) {
                        return cloneAgg.Aggregators[HeatmapTable._MeasureIndex];
                    }
                }
                return agg;
            }

            /// <summary>
            /// Yields the values a cell is measured against: all cells of its row, all row totals,
            /// all cells of its column, all column totals, or in Table mode every row×column cell.
            /// </summary>
            IEnumerable<IAggregator> GetCellAggregators(ValueKey rowKey, ValueKey colKey) {
                var pt = HeatmapTable._InnerTable;
                switch (HeatmapTable.Mode) {
                    case HeatmapMode.Row:
                        for (int i = 0; i < pt.ColumnKeys.Length; i++)
                            yield return GetInnerAggregatorValueForHeatmap(pt.GetValue(rowKey, pt.ColumnKeys[i]));
                        break;
                    case HeatmapMode.RowTotal:
                        for (int i = 0; i < pt.RowKeys.Length; i++)
                            yield return GetInnerAggregatorValueForHeatmap(pt.GetValue(pt.RowKeys[i], null));
                        break;
                    case HeatmapMode.Column:
                        for (int i = 0; i < pt.RowKeys.Length; i++) {
                            yield return GetInnerAggregatorValueForHeatmap(pt.GetValue(pt.RowKeys[i], colKey));
                        }
                        break;
                    case HeatmapMode.ColumnTotal:
                        for (int i = 0; i < pt.ColumnKeys.Length; i++) 
                            yield return GetInnerAggregatorValueForHeatmap(pt.GetValue(null, pt.ColumnKeys[i]));
                        break;
                    default:
                        for (int i = 0; i < pt.ColumnKeys.Length; i++)
                            for (int j = 0; j < pt.RowKeys.Length; j++)
                                yield return GetInnerAggregatorValueForHeatmap(pt.GetValue(pt.RowKeys[j], pt.ColumnKeys[i]));
                        break;
                }
            }

            /// <summary>
            /// Builds the range on first request for a context key. Empty aggregators and null
            /// values are skipped, so a context with no usable values has null ends, count 0 and
            /// isNumericRange false.
            /// </summary>
            ValueRange GetCellColorContext(ValueKey rowKey, ValueKey colKey) {
                var cachedByKey = GetContextsCacheByKey(rowKey, colKey);
                ValueRange ctx;
                if (!ContextsCache.TryGetValue(cachedByKey, out ctx)) {
                    ctx = new ValueRange();

                    foreach (var agg in GetCellAggregators(rowKey,colKey)) {
                        if (agg.Count == 0 || agg.Value == null)
                            continue;

                        var val = agg.Value;

                        if (ctx.maxValue==null || HeatmapTable.Compare(ctx.maxValue,val)>0)
                            ctx.maxValue = val;
                        if (ctx.minValue==null || HeatmapTable.Compare(ctx.minValue,val)<0)
                            ctx.minValue = val;
                        ctx.count++;
                    }

                    // Numeric bounds are set only when both ends convert to double. minNumeric
                    // takes maxValue's number and maxNumeric takes minValue's, and ComputeColor
                    // uses them in that pairing.
                    if (ctx.maxValue != null) {
                        ctx.isNumericRange = IsNumeric(ctx.maxValue) && IsNumeric(ctx.minValue);
                        if (ctx.isNumericRange)
                        {
                            ctx.minNumeric = Convert.ToDouble(ctx.maxValue);
                            ctx.maxNumeric = Convert.ToDouble(ctx.minValue);
                        }
                    }

                    ContextsCache[cachedByKey] = ctx;
                }
                return ctx;
            }

            /// <summary>
            /// Moves one 0–255 channel toward 0xFF by the given fraction. Channel 0x00 with 0.5
            /// gives 0 + round(255 × 0.5) = 128 (0x80), while 0xFF stays 0xFF for any fraction.
            /// </summary>
            uint ValueToColorChannel(uint channelColor, double percentage) {
                var diff = 0xFF - channelColor;
                return channelColor + (uint)Math.Round(diff * percentage);
            }

            internal uint ComputeColor(object val, ValueKey rowKey, ValueKey colKey) {
                var cc = GetCellColorContext(rowKey, colKey);
                var baseRed = (HeatmapTable.BaseColor & RED) >> 16;
                var baseGreen = (HeatmapTable.BaseColor & GREEN) >> 8;
                var baseBlue = HeatmapTable.BaseColor & BLUE;

                // Equal bounds fail this test, so they give white instead of dividing by zero.
                // Example with maxNumeric 10, minNumeric 50 and a red base: value 30 gives
                // brightness 1 − |20/40| = 0.5 and color 0xFF8080, value 50 gives 0xFF0000, and
                // value 10 gives 0xFFFFFF.
                if (cc.isNumericRange && cc.minNumeric > cc.maxNumeric) {
                    var numVal = ConvertHelper.ConvertToDouble(val,double.NaN);
                    if (!double.IsNaN(numVal)) {
                        // 0 keeps the base color, 1 gives white
                        var brightness = 1d - Math.Abs((numVal - cc.maxNumeric) / (cc.minNumeric - cc.maxNumeric));
                        return ValueToColorChannel(baseRed, brightness) << 16 | ValueToColorChannel(baseGreen, brightness) << 8 | ValueToColorChannel(baseBlue, brightness);
                    }
                }
                return WHITE;
            }

            internal static bool IsNumeric(object val) {
                return !double.IsNaN(ConvertHelper.ConvertToDouble(val, double.NaN));
            }

            internal struct ValueRange {
                internal object minValue;
                internal object maxValue;
                internal int count;
                internal bool isNumericRange;
                internal double maxNumeric;
                internal double minNumeric;
            }
        }

        internal class HeatmapAggregator : WrappedAggregator {
            
            uint CellBaseColor;
            internal HeatmapAggregator(IAggregator aggregator, uint cellBaseColor) 
                : base(aggregator)
            {
                CellBaseColor = cellBaseColor;
            }

            /// <summary>
            /// Passes every attribute through except style, which is emitted last: the background
            /// color comes first and the existing style text is appended after it. If several style
            /// attributes arrive, only the last one is kept.
            /// </summary>
            protected override IEnumerable<KeyValuePair<string, string>> EnumerateHtmlAttributes() {
                string baseStyle = null;
                foreach (var kv in base.EnumerateHtmlAttributes()) {
                    if (kv.Key.Equals("style", StringComparison.OrdinalIgnoreCase)) {
                        // cell may already have background color defined in "style"
                        // so we'll extract and preserve it
                        baseStyle = kv.Value.Trim();
                    } else {
                        yield return kv;
                    }
                }
                yield return new KeyValuePair<string, string>("style", 
                    String.Format("background-color:#{0:X6};{1}", CellBaseColor, baseStyle) );
            }

            protected override void WriteInnerExcel(ExcelRange cell) {
                cell.Style.Fill.PatternType = ExcelFillStyle.Solid;
                cell.Style.Fill.BackgroundColor.SetColor(Color.FromArgb((int)CellBaseColor));
            }

        }

        public string[] Columns => _InnerTable.Columns;

        public string[] Rows => _InnerTable.Rows;

        public ValueKey[] ColumnKeys => _InnerTable.ColumnKeys;

        public ValueKey[] RowKeys => _InnerTable.RowKeys;

        public IPivotData PivotData => _InnerTable.PivotData;

        /// <summary>
        /// Empty cells (Count 0) are never colored, and a white result leaves the aggregator
        /// unwrapped, so only tints below 0xFFFFFF get a HeatmapAggregator.
        /// </summary>
        IAggregator ApplyHeatmapCellBackground(IAggregator agg, IAggregator innerAgg, ValueKey rowKey, ValueKey colKey) {
            if (agg.Count > 0) {
                var bgColor = GetCellBaseBackgroundValueToColorConverter(innerAgg.Value, rowKey, colKey);
                if (bgColor < WHITE)
                    return new HeatmapAggregator(agg, bgColor);
            }
            return agg;
        }

        public IAggregator GetValue(ValueKey rowKey, ValueKey colKey) {

            // for heatmpa evaluation we may need inner aggregator of the same type (e.g. rowTotal might 'commute' with colTotal)
            var agg = _InnerTable.GetValue(rowKey, colKey);
            // innerAgg is the value the color comes from. It is the cell itself, except that
            // RowTotal mode uses the row's total and ColumnTotal mode uses the column's total, so
            // a whole row or column shares one tint.
            var innerAgg = agg;
            switch (Mode) {
                case HeatmapMode.RowTotal:
                    if (colKey != null)
                        innerAgg = _InnerTable.GetValue(rowKey, null);
                    break;
                case HeatmapMode.ColumnTotal:
                    if (rowKey != null)
                        innerAgg = _InnerTable.GetValue(null, colKey);
                    break;
            }

            // actual decoration should be applied for non-total cells only
            if ( (rowKey!=null && !rowKey.HasEmpty || Mode == HeatmapMode.ColumnTotal) &&
                 (colKey!=null && !colKey.HasEmpty || Mode == HeatmapMode.RowTotal) ) {

                
                // Execution gets here for data cells, for total-column cells in RowTotal mode and
                // for total-row cells in ColumnTotal mode. For composite cells only the chosen
                // measure is wrapped; if the index is past the measure count, the cell is returned
                // undecorated.
                if (_IsComposite && agg is CompositeAggregator cloneAgg) {
                    var cloneInnerAgg = (CompositeAggregator)innerAgg;
                    if (cloneAgg.Aggregators.Length > _MeasureIndex) {
                        var clonedAgg = ApplyHeatmapCellBackground(cloneAgg.Aggregators[_MeasureIndex],
                            cloneInnerAgg.Aggregators[_MeasureIndex], rowKey, colKey);
                        if (clonedAgg != null) {
                            // Cloning the array leaves the inner table's composite aggregator
                            // unchanged. A new CompositeAggregator is returned even when the
                            // measure was not wrapped.
                            var clonedMagg = (IAggregator[])cloneAgg.Aggregators.Clone();
                            clonedMagg[_MeasureIndex] = clonedAgg;
                            return new CompositeAggregator(clonedMagg);
                        }
                    }
                } else {
                    var decoratedAgg = ApplyHeatmapCellBackground(agg, innerAgg, rowKey, colKey);
                    if (decoratedAgg != null) {
                        return decoratedAgg;
                    }
                }
            }
            return agg;
        }
    }
}
