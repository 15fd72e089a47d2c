/*
 * Wraps an existing pivot table and returns, for each cell, an aggregate accumulated over the
 * preceding keys along one axis instead of the cell's own value. The constructor picks
 * GetRunningColumn or GetRunningRow and, for axes with several dimensions, prebuilds groups of
 * subtotal keys per level. GetValue calls the chosen method and, under composite aggregation,
 * places the running aggregator into a copy of the cell's composite at the chosen measure index.
 * Each running pass covers a whole column or row and caches every cell it touches.
 * UseAggregateFunction therefore needs to be called before the first GetValue, because cached
 * results are never recomputed.
 */
using System;
using System.Collections.Generic;

namespace NReco.PivotData {
	/// <summary>
	/// Pivot table that could calculate aggregated values for running subtotal (row-wise or column-wise running values).
    /// 
    /// By default <see cref="RunningValuePivotTable"/> is using SUM aggregate function (<see cref="SumAggregator"/>) for 
    /// calculating running values. 
    /// Calculations could be further customized by setting different <see cref="IAggregatorFactory"/> factory.      
	/// For example this code will calculate running value as multiplication of all previous values using <see cref="DelegateAggregator"/>:
	/// <code>
    /// var pvtData = new ArrayPivotData(dimNames, values, new DelegateAggregatorFactory(0, (o,v) =&gt; (int)o*(int)v ));
    /// var pvtTbl = new PivotTable(rows, cols, pvtData);
    /// var rowWisePvtTbl = new RunningValuePivotTable(pvtTbl, RunningValuePivotTable.Direction.Row )
    ///    .UseAggregateFunction( new DelegateAggregatorFactory( 1, (o,v) =&gt; (int)o*(int)v ) );
    /// </code>
    /// The new running values are calculated during pivot table traversing, thus it's important to process each row or column only once 
    /// (e.g. using <see cref="PivotTable.EnumerateRowsFlat"/> or <see cref="PivotTable.EnumerateColumnsFlat"/> functions).     
	/// </summary>
	public class RunningValuePivotTable : IPivotTable {
        IPivotTable basePivotTable;
        /// <summary>
        /// Set to GetRunningColumn or GetRunningRow according to the requested direction.
        /// </summary>
        Func<ValueKey, ValueKey, IAggregator> getRunningValue;
        int cmpAggrIndex;
        bool compositeAggregationUsed;
        IAggregatorFactory aggregatorFactory;
        /// <summary>
        /// Maps the base table's keys to their positions; a key missing here is treated as a
        /// possible subtotal key.
        /// </summary>
        PivotCore.KeyIndexMap indices;

        /// <summary>
        /// Left null when the matching axis has a single dimension, since such an axis has no
        /// subtotal keys.
        /// </summary>
        PivotCore.LevelKeyGroups[] _RowKeysSubtotals;
        PivotCore.LevelKeyGroups[] _ColumnKeysSubtotals;

        /// <summary>
        /// Created on first use; keys are (row key, column key), and a null slot holds the
        /// aggregate after the last key of the pass.
        /// </summary>
        IDictionary<Tuple<ValueKey,ValueKey>,IAggregator> runningValuesCache;

        /// <summary>
        /// Enumeration of possible running direction: by row or by column.
        /// </summary>
        public enum Direction { Column, Row }

        public RunningValuePivotTable(IPivotTable pivotTable, Direction direction) : this(pivotTable, direction, 0) {
        }

        public RunningValuePivotTable(IPivotTable pivotTable, Direction direction, int measureIndex) {
            if (!License.LicenseChecker.B()) {
                if (pivotTable.ColumnKeys.Length > 1000) {
                    throw (License.LicenseChecker.A("columns", 1000));
                }
                if (pivotTable.RowKeys.Length > 1000) {
                    throw (License.LicenseChecker.A("rows", 1000));
                }
            }
            basePivotTable = pivotTable;
			cmpAggrIndex = measureIndex;
			compositeAggregationUsed = basePivotTable.PivotData.AggregatorFactory is CompositeAggregatorFactory;
			// SUM is the default running function until UseAggregateFunction replaces it.
			aggregatorFactory = new SumAggregatorFactory(null);
			indices = new PivotCore.KeyIndexMap(basePivotTable);

			if (pivotTable.Columns.Length>1) {
				_ColumnKeysSubtotals = PivotCore.LevelKeyGroups.BuildLevelGroups(pivotTable.ColumnKeys, pivotTable.Columns.Length-1);
			}
			if (pivotTable.Rows.Length>1) {
				_RowKeysSubtotals = PivotCore.LevelKeyGroups.BuildLevelGroups(pivotTable.RowKeys, pivotTable.Rows.Length-1);
			}

            switch (direction) {
                case Direction.Column:
                    getRunningValue = GetRunningColumn;
                    break;
                case Direction.Row:
                    getRunningValue = GetRunningRow;
                    break;
            }
        }

        /// <summary>
        /// Sets aggregate factory that should be used for calculating running values.
        /// </summary>
        public RunningValuePivotTable UseAggregateFunction(IAggregatorFactory aggregatorFactory) {
            // Returns the same instance for chaining; values already cached keep the previous
            // function.
            this.aggregatorFactory = aggregatorFactory;
            return this;
        }

        /// <summary>
        /// Accumulates down one column: each row key in order pushes its cell value, and a snapshot
        /// of the running state is cached for that row. For example, SUM over cells 3, 5 and 2
        /// caches 3, 8 and 10 for the three rows, and 10 under a null row key.
        /// </summary>
        IAggregator GetRunningColumn(ValueKey rowKey, ValueKey colKey) {
            if (runningValuesCache==null) {
                runningValuesCache = new Dictionary<Tuple<ValueKey, ValueKey>, IAggregator>();
            }
            var cacheKey = new Tuple<ValueKey, ValueKey>(rowKey, colKey);
            IAggregator rslAggr;
            if (!runningValuesCache.TryGetValue(cacheKey, out rslAggr)) {
                var runningAggr = aggregatorFactory.Create();
                IReadOnlyList<ValueKey> prevKeystoo;
                int keyIndex;

                // A null row key or a regular row key walks all base row keys. A subtotal row key
                // walks only the keys of its own level, so subtotals accumulate among themselves.
                if (rowKey==null || indices.RowIndex().TryGetValue(rowKey, out keyIndex)) {
                    prevKeystoo = basePivotTable.RowKeys;
                } else {
                    int level;
                    // The last non-empty part gives the subtotal level; a key found neither among
                    // regular nor subtotal keys yields null, and GetValue substitutes an empty
                    // aggregator.
                    if (PivotCore.LevelKeyGroups.TryGetLastNonEmptyLevel(rowKey, out level) && _RowKeysSubtotals!=null && _RowKeysSubtotals[level].KeyIndex().TryGetValue(rowKey, out keyIndex)) {
                        prevKeystoo = _RowKeysSubtotals[level].keys;
                    } else {
                        // Can't find the key, it doesn't exist
                        return null;
                    }
                }

                for (int i=0; i<prevKeystoo.Count; i++) {
                    var prevRowKey = prevKeystoo[i];
                    var curAggr = basePivotTable.GetValue(prevRowKey, colKey);
                    if (compositeAggregationUsed) {
                        var compAggr = curAggr as CompositeAggregator;
                        if (compAggr!=null) {
                            // Only the configured measure of a composite cell feeds the running
                            // value.
                            curAggr = compAggr.Aggregators[cmpAggrIndex];
                        }
                    }
                    runningAggr.Push( curAggr.Value, (o,v) => o );
                    // A new aggregator is created from the current state because runningAggr keeps
                    // changing as later rows are pushed.
                    runningValuesCache[ new Tuple<ValueKey, ValueKey>(prevRowKey, colKey) ] = aggregatorFactory.Create(runningAggr.GetState() );
                }

                // After the pass the final aggregator is stored under a null row key, which is
                // also what a request with a null row key reads back.
                runningValuesCache[new Tuple<ValueKey, ValueKey>(null, colKey)] = runningAggr;
                return runningValuesCache[cacheKey];
            }
            return rslAggr;
        }

        /// <summary>
        /// Mirror of GetRunningColumn that accumulates across one row: column keys or same-level
        /// subtotal column keys in order, with the final value stored under a null column key.
        /// </summary>
        IAggregator GetRunningRow(ValueKey rowKey, ValueKey colKey) {
            if (runningValuesCache==null) {
                runningValuesCache = new Dictionary<Tuple<ValueKey, ValueKey>, IAggregator>();
            }
            var cacheKey = new Tuple<ValueKey, ValueKey>(rowKey, colKey);
            IAggregator rslAggr;
            if (!runningValuesCache.TryGetValue(cacheKey, out rslAggr)) {
                var runningAggr = aggregatorFactory.Create();
                IReadOnlyList<ValueKey> prev;
                int keyIndex;
                if (colKey==null || indices.ColumnIndex().TryGetValue(colKey, out keyIndex)) {
                    prev = basePivotTable.ColumnKeys;
                } else {
                    int level;
                    if (PivotCore.LevelKeyGroups.TryGetLastNonEmptyLevel(colKey, out level) && _ColumnKeysSubtotals!=null && _ColumnKeysSubtotals[level].KeyIndex().TryGetValue(colKey, out keyIndex)) {
                        prev = _ColumnKeysSubtotals[level].keys;
                    } else {
                        // Can't find the key, it doesn't exist
                        return null;
                    }
                    
                }
                for (int i=0; i<prev.Count; i++) {
                    var prevColKey = prev[i];
                    var curAggr = basePivotTable.GetValue(rowKey, prevColKey);
                    if (compositeAggregationUsed) {
                        var compAggr = curAggr as CompositeAggregator;
                        if (compAggr!=null) {
                            curAggr = compAggr.Aggregators[cmpAggrIndex];
                        }
                    }
                    runningAggr.Push( curAggr.Value, (o,v) => o );
                    runningValuesCache[ new Tuple<ValueKey, ValueKey>(rowKey, prevColKey) ] = aggregatorFactory.Create(runningAggr.GetState() );
                }

                runningValuesCache[new Tuple<ValueKey, ValueKey>(rowKey, null)] = runningAggr;
                return runningValuesCache[cacheKey];
            }
            return rslAggr;
        }
        
        #region IPivotTable members
        public string[] Columns { get { return basePivotTable.Columns; } }
        public string[] Rows { get { return basePivotTable.Rows; } }
        public ValueKey[] ColumnKeys { get { return basePivotTable.ColumnKeys; } }
        public ValueKey[] RowKeys { get { return basePivotTable.RowKeys; } }
        public IPivotData PivotData { get { return basePivotTable.PivotData; } }

        /// <summary>
        /// The base value is fetched only so that a composite cell can keep its other measures next
        /// to the running one.
        /// </summary>
        public IAggregator GetValue(ValueKey rowKey, ValueKey colKey) {
            var curAggr = basePivotTable.GetValue(rowKey, colKey);
            var runningAggr = getRunningValue(rowKey, colKey);
            if (runningAggr==null) {
                // Keys unknown to both regular and subtotal indexes get a fresh, empty aggregator
                // from the current factory.
                runningAggr = aggregatorFactory.Create();
            }
            if (compositeAggregationUsed) {
                var compAggr = curAggr as CompositeAggregator;
                if (compAggr!=null) {
                    // The array copy is shallow: other measures share their aggregators with the
                    // base cell, and only the chosen slot is swapped for the running aggregator.
                    var compAggrClone = (IAggregator[])compAggr.Aggregators.Clone();
                    compAggrClone[cmpAggrIndex] = runningAggr;
                    return new CompositeAggregator(compAggrClone);
                }
            }
            return runningAggr;
        }
        #endregion
    }
}
