/*
 * Wraps another pivot table and shows each cell as a percentage of a total chosen by
 * PercentageMode. Rows, columns, keys and pivot data pass straight through from the source table.
 * The constructors store the source and pick a delegate that finds the total for a cell. GetValue
 * then fetches the cell and its total from the source and passes each pair to CalculatePercentage,
 * which returns read-only PercentageAggregator results. For composite aggregators only the
 * selected measures are converted, and the others are returned unchanged.
 */
using System;
using PivotCore;

namespace NReco.PivotData {
    public class PercentagePivotTable : IPivotTable {
        IPivotTable srcPvtTbl;
        KeyIndexMap keyIndexMap;
        /// <summary>
        /// Chosen once in the constructor from PercentageMode; maps a cell's row and column keys to
        /// the source aggregator that serves as the divisor.
        /// </summary>
        Func<ValueKey, ValueKey, IAggregator> getTotalAggrF;

        /// <summary>
        /// Positions inside a composite aggregator that should be converted; null means all
        /// measures. Not used when the source aggregator is not composite.
        /// </summary>
        int[] measureIndexes;
        /// <summary>
        /// Computed once so that GetValue does not check the factory type again for every cell.
        /// </summary>
        bool compositeAggregator;

        public enum PercentageMode { GrandTotal, RowTotal, ColumnTotal };

        int? roundDigits = null;

        /// <summary>
        /// Gets or sets the parameter that specifies number of decimal digits in percentage value (or `null` if rounding is not needed). Default is `null`.
        /// </summary>
        public int? RoundDigits {
            get => roundDigits;
            set => roundDigits = value;
        }

        /// <summary>
        /// Passes null measure indexes, so every measure of a composite aggregator is converted.
        /// </summary>
        public PercentagePivotTable(IPivotTable pivotTable, PercentageMode percentageMode) : this(pivotTable, percentageMode, null) {
        }

        public PercentagePivotTable(IPivotTable pivotTable, PercentageMode percentageMode, int measureIndex) : this(pivotTable, percentageMode, new[] { measureIndex }) {
        }

        /// <summary>
        /// The private constructor runs first, so srcPvtTbl is already set when the delegates below
        /// read it on each call.
        /// </summary>
        public PercentagePivotTable(IPivotTable pivotTable, PercentageMode percentageMode, int[] measureIndexes) : this(pivotTable, measureIndexes) {
            switch (percentageMode) {
                case PercentageMode.GrandTotal:
                    // Both keys null select the table's overall total cell, so every cell is
                    // divided by the same value.
                    getTotalAggrF = (rowKey, colKey) => srcPvtTbl.GetValue(null, null);
                    break;
                case PercentageMode.ColumnTotal:
                    getTotalAggrF = (rowKey, colKey) => srcPvtTbl.GetValue(null, colKey);
                    break;
                case PercentageMode.RowTotal:
                    getTotalAggrF = (rowKey, colKey) => srcPvtTbl.GetValue(rowKey, null);
                    break;
            }
        }

        PercentagePivotTable(IPivotTable pivotTable, int[] measureIndexes) {
            // When verification fails, a table with more than 1000 column keys or more than 1000
            // row keys is rejected with the error built by LimitError.
            if (!License.LicenseChecker.Verify()) {
                if (pivotTable.ColumnKeys.Length > 1000) 
                    throw License.LicenseChecker.LimitError("columns", 1000);
                if (pivotTable.RowKeys.Length > 1000) 
                    throw License.LicenseChecker.LimitError("rows", 1000);
            }
            srcPvtTbl = pivotTable;
            compositeAggregator = srcPvtTbl.PivotData.AggregatorFactory is CompositeAggregatorFactory;
            keyIndexMap = new KeyIndexMap(srcPvtTbl);
            this.measureIndexes = measureIndexes;
        }

        public string[] Columns => srcPvtTbl.Columns;

        public string[] Rows => srcPvtTbl.Rows;

        public ValueKey[] ColumnKeys => srcPvtTbl.ColumnKeys;

        public ValueKey[] RowKeys => srcPvtTbl.RowKeys;

        public IPivotData PivotData => srcPvtTbl.PivotData;

        /// <summary>
        /// Returns the cell value times 100 divided by the total and keeps the source count. For
        /// example, 25 against a total of 200 gives 12.5, and with RoundDigits set to 0,
        /// Math.Round's default to-even rounding turns that into 12. A cell with a zero count, or a
        /// zero total, yields a null value instead of dividing.
        /// </summary>
        IAggregator CalculatePercentage(IAggregator dataValue, IAggregator totalValue, ValueKey rowKey, ValueKey colKey) {
            if (dataValue.Count > 0) {
                var dataValAsDecimal = Convert.ToDecimal(dataValue.Value);
                var totalValAsDecimal = Convert.ToDecimal(totalValue.Value);
                if (totalValAsDecimal != 0) {
                    dataValAsDecimal = (dataValAsDecimal * 100 / totalValAsDecimal);
                    if (RoundDigits.HasValue) {
                        dataValAsDecimal = Math.Round(dataValAsDecimal, RoundDigits.Value);
                    }
                    return new PercentageAggregator(dataValue.Count, dataValAsDecimal);
                }
            }
            return new PercentageAggregator(dataValue.Count, null);
        }

        public IAggregator GetValue(ValueKey rowKey, ValueKey colKey) {
            var dataValue = srcPvtTbl.GetValue(rowKey, colKey);
            var totalValue = getTotalAggrF(rowKey, colKey);
            // handle composite aggregators
            if (compositeAggregator) {
                if (dataValue is CompositeAggregator dataValCompAggr) {
                    // Relies on the total coming from the same composite factory, so its
                    // aggregators line up index by index with the cell's aggregators.
                    var totalValCompAggr = (CompositeAggregator)totalValue;
                    // Works on a copy so that replacing entries never changes the aggregator array
                    // held by the source table; measures that are not selected keep their original
                    // aggregators.
                    var aggregatorsClone = (IAggregator[])dataValCompAggr.Aggregators.Clone();
                    // handle requested measures
                    if (measureIndexes != null) {
                        for (var aggrIdx = 0; aggrIdx < measureIndexes.Length; aggrIdx++) {
                            var measureAggrIdx = measureIndexes[aggrIdx];
                            aggregatorsClone[measureAggrIdx] = CalculatePercentage(aggregatorsClone[measureAggrIdx], totalValCompAggr.Aggregators[measureAggrIdx], rowKey, colKey);
                        }
                    } else {
                        // handle all measures
                        for (var aggrIdx = 0; aggrIdx < aggregatorsClone.Length; aggrIdx++) {
                            aggregatorsClone[aggrIdx] = CalculatePercentage(aggregatorsClone[aggrIdx], totalValCompAggr.Aggregators[aggrIdx], rowKey, colKey);
                        }
                    }
                    return new CompositeAggregator(aggregatorsClone);
                }
            }
            // Non-composite values, including a non-composite value returned under a composite
            // factory, are converted as a single measure.
            return CalculatePercentage(dataValue, totalValue, rowKey, colKey);
        }


        /// <summary>
        /// Immutable result holder that only reports a precomputed count and value; Push, Merge and
        /// GetState all throw NotSupportedException.
        /// </summary>
        internal class PercentageAggregator : IAggregator {

            ulong cnt;
            object v;
            internal PercentageAggregator(ulong count, object val) {
                cnt = count;
                v = val;
            }

            public void Push(object v, Func<object, string, object> getValue) {
                throw new NotSupportedException();
            }

            public object Value {
                get { return v; }

            }

            public ulong Count {
                get {
                    return cnt;
                }
            }

            public void Merge(IAggregator aggr) {
                throw new NotSupportedException();
            }

            public object GetState() {
                throw new NotSupportedException();
            }

        }

    }
}
