// Stands in for the pivot table and helpers of the NReco.PivotData core library (no registry serves
// it): IPivotTable, PivotTable (row/column keys of a cube and its cell, subtotal and total values,
// sorting by value), the key comparers, ConvertHelper and PivotDataHelper, written from what parts
// 010, 005 and 004 call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace NReco.PivotData {

	public interface IPivotTable {
		string[] Columns { get; }
		string[] Rows { get; }
		ValueKey[] ColumnKeys { get; }
		ValueKey[] RowKeys { get; }
		IPivotData PivotData { get; }
		/// <summary>A null row or column key gives the total over that axis.</summary>
		IAggregator GetValue(ValueKey rowKey, ValueKey colKey);
	}

	/// <summary>
	/// Lays a cube out by row and column dimensions: the keys are the distinct combinations found
	/// in the cube, sorted; each cell is the cube's aggregator with the other dimensions totalled.
	/// An axis without dimensions has no keys.
	/// </summary>
	public class PivotTable : IPivotTable {
		readonly int[] rowDimIdx, colDimIdx;

		public string[] Rows { get; private set; }
		public string[] Columns { get; private set; }
		public ValueKey[] RowKeys { get; private set; }
		public ValueKey[] ColumnKeys { get; private set; }
		public IPivotData PivotData { get; private set; }
		/// <summary>When sorting by value, keys stay inside their parent group and groups keep their order.</summary>
		public bool PreserveGroupOrder { get; set; }

		public PivotTable(string[] rows, string[] columns, IPivotData pvtData) : this(rows, columns, pvtData, null, null) {
		}

		public PivotTable(string[] rows, string[] columns, IPivotData pvtData, IComparer<ValueKey> rowKeysComparer, IComparer<ValueKey> colKeysComparer) {
			PivotData = pvtData;
			Rows = rows ?? new string[0];
			Columns = columns ?? new string[0];
			rowDimIdx = Rows.Select(DimIndex).ToArray();
			colDimIdx = Columns.Select(DimIndex).ToArray();
			RowKeys = BuildKeys(rowDimIdx, rowKeysComparer);
			ColumnKeys = BuildKeys(colDimIdx, colKeysComparer);
		}

		int DimIndex(string dim) {
			var i = Array.IndexOf(PivotData.Dimensions, dim);
			return i >= 0 ? i : throw new ArgumentException("Unknown dimension: " + dim);
		}

		ValueKey[] BuildKeys(int[] dimIdx, IComparer<ValueKey> comparer) {
			if (dimIdx.Length == 0)
				return new ValueKey[0];
			var keys = new HashSet<ValueKey>();
			foreach (var entry in PivotData)
				keys.Add(new ValueKey(dimIdx.Select(i => entry.Key[i]).ToArray()));
			var result = keys.ToArray();
			Array.Sort(result, comparer ?? new CustomSortKeyComparer(dimIdx.Select(i => (IComparer<object>)NaturalSortKeyComparer.Instance).ToArray()));
			return result;
		}

		public IAggregator GetValue(ValueKey rowKey, ValueKey colKey) {
			var dimKeys = new object[PivotData.Dimensions.Length];
			for (int i = 0; i < dimKeys.Length; i++)
				dimKeys[i] = Key.Empty;
			if (rowKey != null)
				for (int i = 0; i < rowDimIdx.Length; i++)
					dimKeys[rowDimIdx[i]] = rowKey.DimKeys[i];
			if (colKey != null)
				for (int i = 0; i < colDimIdx.Length; i++)
					dimKeys[colDimIdx[i]] = colKey.DimKeys[i];
			return PivotData[dimKeys];
		}

		/// <summary>Orders the rows by their values in one column (null: the row totals).</summary>
		public void SortRowKeysByColumnKey(ValueKey columnKey, int measureIndex, ListSortDirection direction) {
			RowKeys = SortByValue(RowKeys, Rows.Length, k => GetValue(k, columnKey), measureIndex, direction);
		}

		/// <summary>Orders the columns by their values in one row (null: the column totals).</summary>
		public void SortColumnKeysByRowKey(ValueKey rowKey, int measureIndex, ListSortDirection direction) {
			ColumnKeys = SortByValue(ColumnKeys, Columns.Length, k => GetValue(rowKey, k), measureIndex, direction);
		}

		ValueKey[] SortByValue(ValueKey[] keys, int dimCount, Func<ValueKey, IAggregator> getValue, int measureIndex, ListSortDirection direction) {
			var groups = new Dictionary<ValueKey, int>();
			Func<ValueKey, int> group = k => {
				if (!PreserveGroupOrder || dimCount < 2)
					return 0;
				var parent = new ValueKey(k.DimKeys.Take(dimCount - 1).ToArray());
				if (!groups.TryGetValue(parent, out var g))
					groups[parent] = g = groups.Count;
				return g;
			};
			Func<ValueKey, object> value = k => {
				var aggr = getValue(k);
				if (aggr is CompositeAggregator composite && measureIndex < composite.Aggregators.Length)
					aggr = composite.Aggregators[measureIndex];
				return aggr.Value;
			};
			var comparer = direction == ListSortDirection.Descending ? NaturalSortKeyComparer.ReverseInstance : NaturalSortKeyComparer.Instance;
			return keys.Select(k => (key: k, group: group(k), value: value(k)))
				.OrderBy(x => x.group).ThenBy(x => x.value, comparer).Select(x => x.key).ToArray();
		}
	}

	/// <summary>
	/// Orders keys: null and DBNull first, then numbers by value and text with digit runs compared
	/// as numbers ("item2" before "item10"), then <see cref="Key.Empty"/> last.
	/// </summary>
	public sealed class NaturalSortKeyComparer : IComparer<object> {
		public static readonly NaturalSortKeyComparer Instance = new NaturalSortKeyComparer(false);
		public static readonly NaturalSortKeyComparer ReverseInstance = new NaturalSortKeyComparer(true);

		readonly bool reverse;

		NaturalSortKeyComparer(bool reverse) { this.reverse = reverse; }

		public int Compare(object x, object y) {
			var c = CompareAscending(x, y);
			return reverse ? -c : c;
		}

		static int Rank(object o) => o == null || o is DBNull ? 0 : Key.IsEmpty(o) ? 2 : 1;

		static bool IsNumber(object o) => o is sbyte || o is byte || o is short || o is ushort || o is int || o is uint
			|| o is long || o is ulong || o is float || o is double || o is decimal;

		static int CompareAscending(object x, object y) {
			int rx = Rank(x), ry = Rank(y);
			if (rx != 1 || ry != 1)
				return rx.CompareTo(ry);
			if (IsNumber(x) && IsNumber(y)) {
				if (x is double || x is float || y is double || y is float)
					return Convert.ToDouble(x).CompareTo(Convert.ToDouble(y));
				return Convert.ToDecimal(x).CompareTo(Convert.ToDecimal(y));
			}
			if (x.GetType() == y.GetType() && !(x is string) && x is IComparable comparable)
				return comparable.CompareTo(y);
			return CompareText(Convert.ToString(x, CultureInfo.InvariantCulture), Convert.ToString(y, CultureInfo.InvariantCulture));
		}

		static int CompareText(string a, string b) {
			int i = 0, j = 0;
			while (i < a.Length && j < b.Length) {
				if (char.IsDigit(a[i]) && char.IsDigit(b[j])) {
					int si = i, sj = j;
					while (i < a.Length && char.IsDigit(a[i])) i++;
					while (j < b.Length && char.IsDigit(b[j])) j++;
					var na = a.Substring(si, i - si).TrimStart('0');
					var nb = b.Substring(sj, j - sj).TrimStart('0');
					var c = na.Length != nb.Length ? na.Length.CompareTo(nb.Length) : string.CompareOrdinal(na, nb);
					if (c != 0)
						return c;
				} else {
					var c = string.Compare(a, i, b, j, 1, StringComparison.CurrentCulture);
					if (c != 0)
						return c;
					i++;
					j++;
				}
			}
			return (a.Length - i).CompareTo(b.Length - j);
		}
	}

	/// <summary>Compares keys dimension by dimension, each with its own comparer.</summary>
	public class CustomSortKeyComparer : IComparer<ValueKey> {
		readonly IComparer<object>[] dimComparers;

		public CustomSortKeyComparer(IComparer<object>[] dimComparers) { this.dimComparers = dimComparers; }

		public int Compare(ValueKey x, ValueKey y) {
			for (int i = 0; i < dimComparers.Length; i++) {
				var c = dimComparers[i].Compare(x.DimKeys[i], y.DimKeys[i]);
				if (c != 0)
					return c;
			}
			return 0;
		}
	}

	public static class ConvertHelper {
		/// <summary>Null, DBNull and values that cannot be read as a number give the default.</summary>
		public static decimal ConvertToDecimal(object value, decimal defaultValue) {
			if (value == null || value is DBNull)
				return defaultValue;
			try {
				return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
			} catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) {
				return defaultValue;
			}
		}

		public static double ConvertToDouble(object value, double defaultValue) {
			if (value == null || value is DBNull)
				return defaultValue;
			try {
				return Convert.ToDouble(value, CultureInfo.InvariantCulture);
			} catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) {
				return defaultValue;
			}
		}
	}

	public static class PivotDataHelper {
		/// <summary>The distinct keys of each dimension (all dimensions when dims is null), sorted.</summary>
		public static object[][] GetDimensionKeys(IPivotData pvtData, string[] dims, IComparer<object> keyComparer) {
			var dimIdx = (dims ?? pvtData.Dimensions).Select(d => Array.IndexOf(pvtData.Dimensions, d)).ToArray();
			var sets = dimIdx.Select(_ => new HashSet<object>()).ToArray();
			foreach (var entry in pvtData)
				for (int i = 0; i < dimIdx.Length; i++)
					sets[i].Add(entry.Key[dimIdx[i]]);
			return sets.Select(s => s.OrderBy(k => k, keyComparer ?? NaturalSortKeyComparer.Instance).ToArray()).ToArray();
		}

		/// <summary>The type shared by the keys that hold a value; object when they differ, string when none has one.</summary>
		public static Type GetDimensionType(IEnumerable<object> keys) {
			Type result = null;
			foreach (var k in keys) {
				if (k == null || k is DBNull || Key.IsEmpty(k))
					continue;
				if (result == null)
					result = k.GetType();
				else if (result != k.GetType())
					return typeof(object);
			}
			return result ?? typeof(string);
		}
	}
}
