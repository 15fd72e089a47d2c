using System;
using System.Linq;
using PivotCore;

namespace NReco.PivotData {
	/// <summary>
	/// Calculates difference between pivot table cells (with support for previous/next column, row, group etc).
	/// </summary>
	public class DifferencePivotTable : IPivotTable {
		/// <summary>
		/// Wraps the source table without copying it. Every axis property and every base cell value
		/// is read from it on demand.
		/// </summary>
		IPivotTable pvtTable;
		private Func<ValueKey, ValueKey, IAggregator> getDiffValue = null;
		int measureIdx;
		bool isCompositeAggr;
		bool percentage=false;
		int? roundDigits=null;
		bool sameGroupOnly = false;

		KeyIndexMap keyIndexMap;
		LevelKeyGroups[] rowGroups, colGroups;

		/// <summary>
		/// Specifies how difference value should be represented: as percent or as raw integer.
		/// </summary>
		public bool Percentage {
			get { return percentage; }
			set { percentage = value; }
		}

		/// <summary>
		/// Specifies number of decimal digits for value difference (for round calculation). This property may be null.
		/// </summary>
		public int? RoundDigits {
			get { return roundDigits; }
			set { roundDigits = value; }
		}

		/// <summary>
		/// Specifies whether difference needs to be calculated only among items from the same group/ancestor.
		/// For example, if pivot data has dimensions {Product, Year, Month} and data axes includes {Year+Month, Product} then
		/// turning this to <c>true</c> will cause difference between {2017/03, Product1} and {2016/03, Product2} NOT to be calculated, whereas
		/// difference between {2017/03, Product1} and {2016/03, Product1} will be calculated.
		/// </summary>
		public bool SameGroupOnly {
			get { return sameGroupOnly; }
			set { sameGroupOnly = value; }
		}

		/// <summary>
		/// Creates PivotTable difference using specified difference mode.
		/// </summary>
		/// <param name="pivotTable">source pivot table</param>
		/// <param name="diffMode">difference mode (specifies relative element for difference calculation)</param>
		public DifferencePivotTable(IPivotTable pivotTable, DifferenceMode diffMode)
			: this(pivotTable, diffMode, 0) {
		}

		/// <summary>
		/// Creates PivotTable difference using specified difference mode for Nth aggregator.
		/// </summary>
		/// <param name="pivotTable">source pivot table</param>
		/// <param name="diffMode">difference mode (specifies relative element for difference calculation)</param>
		/// <param name="measureIndex">index of measure that should be collected via GetValue (use 0 to collect value for the first measure)</param>
		public DifferencePivotTable(IPivotTable pivotTable, DifferenceMode diffMode, int measureIndex)
			: this(pivotTable, measureIndex) {
			// Each preset mode resolves to a neighbour lookup along one axis. The flag is true for
			// previous and false for next.
			switch (diffMode) {
				case DifferenceMode.NextColumn:
					this.getDiffValue = (rowKey,colKey) => this.GetColumnValue(rowKey,colKey,false);
					break;
				case DifferenceMode.PreviousColumn:
					this.getDiffValue = (rowKey,colKey) => this.GetColumnValue(rowKey,colKey,true);
					break;
				case DifferenceMode.NextRow:
					this.getDiffValue = (rowKey,colKey) => this.GetRowValue(rowKey,colKey,false);
					break;
				case DifferenceMode.PreviousRow:
					this.getDiffValue = (rowKey,colKey) => this.GetRowValue(rowKey,colKey,true);
					break;
			}
		}

		/// <summary>
		/// Creates PivotTable difference using callback that calcualates relative value from current table value.
		/// </summary>
		/// <param name="pivotTable">source pivot table</param>
		/// <param name="getFromValue">function that creates relative aggregator calculated from current table value</param>
		/// <param name="measureIndex">index of measure that should be collected via GetValue (use 0 to collect value for the first measure)</param>
		public DifferencePivotTable(IPivotTable pivotTable, Func<PivotTableValueContext, IAggregator> getFromValue, int measureIndex)
			: this(pivotTable, measureIndex) {
			// The callback receives the cell keys together with the key index map, so it can find
			// any related cell itself.
			getDiffValue = (rowKey,colKey) => getFromValue(new PivotTableValueContext(rowKey, colKey, this.keyIndexMap));
		}

		private DifferencePivotTable(IPivotTable pivotTable, int measureIndex) {
			if (!License.LicenseChecker.B()) {
				if (pivotTable.ColumnKeys.Length > 1000)
					throw License.LicenseChecker.A("columns", 1000);
				if (pivotTable.RowKeys.Length > 1000)
					throw License.LicenseChecker.A("rows", 1000);
			}
			pvtTable = pivotTable;
			measureIdx = measureIndex;
			// Checked once here. GetValue then uses it to decide whether to apply the difference
			// to a single measure only.
			isCompositeAggr = pvtTable.PivotData.AggregatorFactory is CompositeAggregatorFactory;
			keyIndexMap = new KeyIndexMap(this.pvtTable);
			// Level groups are built only for axes with more than one dimension. With a single
			// dimension every key is a full key, found in the key index map.
			if (pvtTable.Columns.Length > 1) {
				this.colGroups = BuildGroups(pvtTable.ColumnKeys, pvtTable.Columns.Length - 1);
			}
			if (pvtTable.Rows.Length > 1) {
				this.rowGroups = BuildGroups(pvtTable.RowKeys, pvtTable.Rows.Length - 1);
			}
		}

		private LevelKeyGroups[] BuildGroups(ValueKey[] keyValues, int level) {
			return LevelKeyGroups.BuildLevelGroups(keyValues, level);
		}

		private bool TryGetLevel(ValueKey key, out int level) {
			return LevelKeyGroups.TryGetLastNonEmptyLevel(key, out level);
		}

		/// <summary>
		/// Compares the dimension key one level above lvl, which is the parent group. For {2017,
		/// 03} with lvl 1 it compares the year. When lvl is 0 or SameGroupOnly is off, any two keys
		/// count as the same group.
		/// </summary>
		private bool IsSameGroup(ValueKey t, ValueKey r, int lvl) {
			if (this.SameGroupOnly) {
				int i = lvl - 1;
				if (i >= 0) {
					return Key.Equals(t.DimKeys[i], r.DimKeys[i]);
				}
			}
			return true;
		}

		/// <summary>
		/// Returns null when there is no neighbour, when the neighbour falls outside the group, or
		/// when colKey is null. GetDifference then yields a null difference.
		/// </summary>
		private IAggregator GetColumnValue(ValueKey rowKey, ValueKey colKey, bool isPrevious) {
			if (colKey is null) {
				return null;
			}
			int n;
			// Full column keys are resolved by their position in ColumnKeys. The first column has
			// no previous neighbour and the last has no next one.
			if (keyIndexMap.ColumnIndex().TryGetValue(colKey, out n)) {
				if (isPrevious ? n - 1 >= 0 : n + 1 < this.pvtTable.ColumnKeys.Length) {
					var s = this.pvtTable.ColumnKeys[isPrevious ? n - 1 : n + 1];
					return this.IsSameGroup(colKey, s, colKey.DimKeys.Length - 1)!=true ? null : this.pvtTable.GetValue(rowKey, s);
				}
				return null;
			} else if (this.TryGetLevel(colKey, out int l) && colGroups[l].KeyIndex().TryGetValue(colKey, out n) && (isPrevious ? n - 1 >= 0 : n + 1 < colGroups[l].keys.Count)) {
				var s = this.colGroups[l].keys[isPrevious ? n - 1 : n + 1];
				return this.IsSameGroup(colKey, s, l)!=true ? null : this.pvtTable.GetValue(rowKey, s);
			}
			return null;
		}

		/// <summary>
		/// Row counterpart of GetColumnValue, with the same null and boundary rules.
		/// </summary>
		private IAggregator GetRowValue(ValueKey rowKey, ValueKey colKey, bool isPrevious) {
			if (rowKey is null) {
				return null;
			}
			int n;
			if (keyIndexMap.RowIndex().TryGetValue(rowKey, out n)) {
				if (isPrevious ? n - 1 >= 0 : n + 1 < this.pvtTable.RowKeys.Length) {
					var s = this.pvtTable.RowKeys[isPrevious ? n - 1 : n + 1];
					return this.IsSameGroup(rowKey, s, rowKey.DimKeys.Length - 1)!=true ? null : this.pvtTable.GetValue(s, colKey);
				}
				return null;
			} else if (this.TryGetLevel(rowKey, out int l) && rowGroups[l].KeyIndex().TryGetValue(rowKey, out n) && (isPrevious ? n - 1 >= 0 : n + 1 < rowGroups[l].keys.Count)) {
				var s = this.rowGroups[l].keys[isPrevious ? n - 1 : n + 1];
				return this.IsSameGroup(rowKey, s, l)!=true ? null : this.pvtTable.GetValue(s, colKey);
			}
			return null;
		}

		/// Columns property from original table
		public string[] Columns {
			get {
				return pvtTable.Columns;
			}
		}

		/// Rows property from original table
		public string[] Rows {
			get {
				return pvtTable.Rows;
			}
		}

		/// ColumnKeys property from original table
		public ValueKey[] ColumnKeys {
			get {
				return pvtTable.ColumnKeys;
			}
		}

		/// RowKeys property from original table
		public ValueKey[] RowKeys {
			get {
				return pvtTable.RowKeys;
			}
		}

		public IPivotData PivotData {
			get {
				return pvtTable.PivotData;
			}
		}

		/// <summary>
		/// Override to define custom difference calculation. By default returns difference as decimal number (or as percent if Percentage is true).
		/// </summary>
		/// <param name="aggr">value from current cell</param>
		/// <param name="fromAggr">value compared with current</param>
		/// <returns>custom difference item (just number by default)</returns>
		protected virtual object GetDifference(IAggregator aggr, IAggregator fromAggr) {
			// A missing relative value gives a null difference rather than zero.
			if (fromAggr is null) {
				return null;
			}
			// Values that cannot be converted count as 0.
			var valueN = ConvertHelper.ConvertToDecimal(aggr.Value, 0);
			var valueP = ConvertHelper.ConvertToDecimal(fromAggr.Value, 0);
			var num = valueN - valueP;
			// Percent change is relative to the compared value. For 150 against 120: (150 - 120) *
			// 100 / 120 = 25. A compared value of 0 yields null instead of dividing by zero.
			if (Percentage) {
				if (valueP!=0) {
					num = num * 100 / valueP;
				} else {
					return null;
				}
			}
			// Rounding is applied after the percent conversion, so RoundDigits counts digits of
			// the percent value.
			if (RoundDigits != null) {
				num = Math.Round(num, RoundDigits.Value);
			}
			return num;
		}

		private IAggregator CreateDiffAggregator(IAggregator valueN, IAggregator valueP) {
			// The source cell's count is kept, so the result still reflects how many values formed
			// the cell.
			return new DifferenceAggregator(valueN.Count, GetDifference(valueN, valueP));
		}

		/// GetValue method from original table
		public IAggregator GetValue(ValueKey rowKey, ValueKey colKey) {
			var tableVAl = pvtTable.GetValue(rowKey, colKey);
			var diffAggr = getDiffValue(rowKey, colKey);
			if (isCompositeAggr) {
				// if difference is applied on composite aggregator - apply difference logic only to the selected measure
				if (tableVAl is CompositeAggregator cA) {
					var cR = diffAggr as CompositeAggregator;
					// Cloned so the source composite aggregator is left unchanged. Measures other
					// than measureIdx pass through as they are.
					var resAggrs = (IAggregator[])cA.Aggregators.Clone();
					resAggrs[measureIdx] = this.CreateDiffAggregator(resAggrs[measureIdx], cR?.Aggregators[measureIdx]);
					return new CompositeAggregator(resAggrs);
				}
			}
			return this.CreateDiffAggregator(tableVAl,diffAggr); 
		}

		/// <summary>
		/// Specifices one of preset difference modes.
		/// </summary>
		public enum DifferenceMode { PreviousRow, NextRow, PreviousColumn, NextColumn}


		/// <summary>
		/// Read-only result holder. Push, Merge and GetState throw because a difference cannot be
		/// accumulated or serialized.
		/// </summary>
		internal class DifferenceAggregator : IAggregator {
			ulong count;
			Object value;

			internal DifferenceAggregator(UInt64 cnt, Object v) {
				this.count = cnt;
				this.value = v;
			}

			public void Push(Object v, Func<Object, string, Object> getValue) {
				throw new NotSupportedException();
			}

			public Object Value {
				get {
					return value;
				}
			}

			public UInt64 Count {
				get {
					// A cell that has a difference value reports a count of at least 1, even if
					// the source count is 0.
					return value == null ? count : Math.Max(count, 1);
				}
			}

			public void Merge(IAggregator aggr) {
				throw new NotSupportedException();
			}

			#region IAggregator implementation
			public Object GetState() {
				throw new NotSupportedException();
			}
			#endregion
		}
	}
}
