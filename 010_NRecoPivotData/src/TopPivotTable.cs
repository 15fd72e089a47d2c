/*
 * Wraps an IPivotTable and trims its row and column keys to a limit, optionally adding synthetic
 * "other" keys whose cells are aggregated on demand from the hidden keys. The key lists and the
 * range behind each other key are built lazily and cached until IncludeOtherGroups changes.
 * GetValue resolves an other key by merging the wrapped table's values over its range, recursing
 * so that a cell that is other on both axes merges across both axes. Merges run through
 * fault-tolerant aggregators, so a merge that throws yields a null value rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Aggregation;
using PivotCore;
using NReco.PivotData.Output;

namespace NReco.PivotData {
	public class TopPivotTable : IPivotTable {

		IPivotTable pvtTbl;
		ValueKey[] colKeys;
		ValueKey[] rowKeys;
		bool initialized;
		/// <summary>
		/// Indexed by the position of the first OtherKey in a synthetic key: entry 0 serves the
		/// all-other key, and entry n+1 serves the key that keeps n+1 real dimension values. Each
		/// tuple holds a start index, an inclusive end index and the key array they index.
		/// </summary>
		Tuple<int, int, ValueKey[]>[] rowOtherRanges;
		Tuple<int, int, ValueKey[]>[] colOtherRanges;
		int rowsLimit;
		int columnsLimit;
		bool includeOtherGroups = true;

		public OtherKey ColumnOtherKey { get; private set; }

		public OtherKey RowOtherKey { get; private set; }

		public TopMode ColumnTopMode { get; set; }

		public TopMode RowTopMode { get; set; }

		public bool IncludeOtherGroups {
			get { return includeOtherGroups; }
			set {
				// Only a real change drops the cached keys and ranges; they are rebuilt on next
				// access.
				if (includeOtherGroups != value)
					initialized = false;
				includeOtherGroups = value;
			}
		}

		public TopPivotTable(IPivotTable pivotTable, int rowsLimit, int columnsLimit) {
			pvtTbl = pivotTable;
			this.rowsLimit = rowsLimit;
			this.columnsLimit = columnsLimit;
			ColumnOtherKey = new OtherKey("...");
			RowOtherKey = new OtherKey("...");
		}

		void EnsureInitialized() {
			if (initialized)
				return;
			rowOtherRanges = new Tuple<int, int, ValueKey[]>[pvtTbl.Rows.Length];
			rowKeys = GetTopKeys(pvtTbl.RowKeys, rowsLimit, RowOtherKey, rowOtherRanges, RowTopMode);
			colOtherRanges = new Tuple<int, int, ValueKey[]>[pvtTbl.Columns.Length];
			colKeys = GetTopKeys(pvtTbl.ColumnKeys, columnsLimit, ColumnOtherKey, colOtherRanges, ColumnTopMode);
			initialized = true;
		}

		/// <summary>
		/// Last mode keeps the tail: the keys are reversed, trimmed, and the result is reversed
		/// back, so the other keys come first. The ranges index the reversed copy, which they carry
		/// as their own array.
		/// </summary>
		ValueKey[] GetTopKeys(ValueKey[] keys, int limit, OtherKey otherKey, Tuple<int, int, ValueKey[]>[] ranges, TopMode mode) {
			if (mode == TopMode.First || keys.Length <= limit)
				return TakeTopKeys(keys, limit, otherKey, ranges);
			var reversedKeys = new ValueKey[keys.Length];
			Array.Copy(keys, reversedKeys, reversedKeys.Length);
			Array.Reverse(reversedKeys);
			var result = TakeTopKeys(reversedKeys, limit, otherKey, ranges);
			Array.Reverse(result);
			return result;
		}

		ValueKey[] TakeTopKeys(ValueKey[] keys, int limit, OtherKey otherKey, Tuple<int, int, ValueKey[]>[] ranges) {
			if (keys.Length <= limit)
				return keys;
			if (!IncludeOtherGroups) {
				var topKeys = new ValueKey[limit];
				Array.Copy(keys, topKeys, limit);
				return topKeys;
			}
			// Example with two dimensions and limit 2 over (A,1),(A,2),(A,3),(B,1): the result is
			// (A,1),(A,2),(A,...),(...,...), where (A,...) merges index 2 and (...,...) merges
			// index 3.
			var otherKeys = new List<ValueKey>();
			var lastTopKey = keys[limit - 1];
			var firstOtherKey = keys[limit];
			var otherDimKeys = new object[firstOtherKey.DimKeys.Length];
			for (int i = 0; i < otherDimKeys.Length; i++)
				otherDimKeys[i] = otherKey;
			otherKeys.Add(new ValueKey(otherDimKeys));
			ranges[0] = new Tuple<int, int, ValueKey[]>(limit, keys.Length - 1, keys);

			// Each level at which the last kept key and the first cut key still share a prefix
			// adds a narrower group key for the cut keys under that prefix. The group ends at the
			// first later key that leaves the prefix, and keys[limit] is skipped because the
			// checks so far show it shares the prefix.
			for (int level = 0; level < firstOtherKey.DimKeys.Length - 1; level++) {
				var groupDimKeys = (object[])otherDimKeys.Clone();
				var levelKey = lastTopKey.DimKeys[level];
				if (!Key.Equals(levelKey, firstOtherKey.DimKeys[level]))
					break;
				int idx = 0;
				for (; idx <= level; idx++)
					groupDimKeys[idx] = lastTopKey.DimKeys[idx];
				bool groupEnds = false;
				for (idx = limit + 1; idx < keys.Length; idx++) {
					if (!SharesPrefix(lastTopKey, keys[idx], level)) {
						groupEnds = true;
						break;
					}
				}
				// If the group runs to the end, the broader other key would cover nothing, so it
				// is dropped and its range is made empty. Otherwise its range shrinks to the keys
				// after the group, and it is dropped if that leaves none.
				if (!groupEnds) {
					otherKeys.RemoveAt(0);
					ranges[level] = new Tuple<int, int, ValueKey[]>(keys.Length, keys.Length - 1, keys);
				} else {
					var prevEnd = ranges[level].Item2;
					ranges[level] = new Tuple<int, int, ValueKey[]>(idx, prevEnd, keys);
					if (idx > prevEnd)
						otherKeys.RemoveAt(0);
				}
				otherKeys.Insert(0, new ValueKey(groupDimKeys));
				// The new group key covers the cut keys from limit up to where the broader key's
				// range now starts.
				ranges[level + 1] = new Tuple<int, int, ValueKey[]>(limit, ranges[level].Item1 - 1, keys);
			}

			var result = new ValueKey[limit + otherKeys.Count];
			Array.Copy(keys, result, limit);
			for (int i = 0; i < otherKeys.Count; i++)
				result[limit + i] = otherKeys[i];
			return result;
		}

		bool SharesPrefix(ValueKey a, ValueKey b, int level) {
			for (int i = 0; i <= level; i++) {
				if (!Key.Equals(a.DimKeys[i], b.DimKeys[i]))
					return false;
			}
			return true;
		}

		public string[] Columns {
			get { return pvtTbl.Columns; }
		}

		public string[] Rows {
			get { return pvtTbl.Rows; }
		}

		public ValueKey[] ColumnKeys {
			get {
				EnsureInitialized();
				return colKeys;
			}
		}

		public ValueKey[] RowKeys {
			get {
				EnsureInitialized();
				return rowKeys;
			}
		}

		public IPivotData PivotData {
			get { return pvtTbl.PivotData; }
		}

		int IndexOfOtherKey(ValueKey key, OtherKey otherKey) {
			if (key != null) {
				for (int i = 0; i < key.DimKeys.Length; i++) {
					if (key.DimKeys[i] == (object)otherKey)
						return i;
				}
			}
			return -1;
		}

		IAggregator AggregateRange(Tuple<int, int, ValueKey[]> range, Func<ValueKey, IAggregator> getValue) {
			EnsureInitialized();
			// A fresh aggregator from the cube's factory collects the range. Each part of a
			// composite aggregator is wrapped separately, so one failing measure does not blank
			// the others.
			var aggr = pvtTbl.PivotData.AggregatorFactory.Create();
			var compositeAggr = PivotData.AggregatorFactory is CompositeAggregatorFactory ? aggr as CompositeAggregator : null;
			if (compositeAggr != null) {
				for (int i = 0; i < compositeAggr.Aggregators.Length; i++)
					compositeAggr.Aggregators[i] = new FaultTolerantAggregator(compositeAggr.Aggregators[i]);
			} else {
				aggr = new FaultTolerantAggregator(aggr);
			}
			IAggregator mergeAggr = new WrappedAggregator(aggr);
			for (int i = range.Item1; i <= range.Item2; i++)
				mergeAggr.Merge(getValue(range.Item3[i]));
			return aggr;
		}

		IAggregator GetCellValue(ValueKey rowKey, ValueKey colKey) {
			var rowOtherIdx = IndexOfOtherKey(rowKey, RowOtherKey);
			if (rowOtherIdx >= 0)
				return AggregateRange(rowOtherRanges[rowOtherIdx], (k) => GetCellValue(k, colKey));
			var colOtherIdx = IndexOfOtherKey(colKey, ColumnOtherKey);
			if (colOtherIdx >= 0)
				return AggregateRange(colOtherRanges[colOtherIdx], (k) => GetCellValue(rowKey, k));
			return pvtTbl.GetValue(rowKey, colKey);
		}

		public IAggregator GetValue(ValueKey rowKey, ValueKey colKey) {
			return GetCellValue(rowKey, colKey);
		}

		public class OtherKey : IComparable<object>, IComparable, ILicensed, PivotTableHtmlWriter.IHtmlValueFormatter {

			public string Text { get; set; }

			public OtherKey(string text) {
				Text = text;
			}

			string PivotTableHtmlWriter.IHtmlValueFormatter.GetHtmlText() {
				return Text;
			}

			IEnumerable<KeyValuePair<string, string>> PivotTableHtmlWriter.IHtmlValueFormatter.GetHtmlAttributes() {
				var attrs = new KeyValuePair<string, string>[] { new KeyValuePair<string, string>("data-key-type", "other") };
				if (!License.LicenseChecker.IsLicensed())
					return new KeyValuePair<string, string>[] { attrs[0], new KeyValuePair<string, string>("title", "PivotData Toolkit TRIAL") };
				return attrs;
			}

			public override string ToString() {
				return Text;
			}

			/// <summary>
			/// Identity equality, together with a CompareTo that returns 1 for any other object,
			/// makes an OtherKey equal only to itself and rank above whatever it is compared with.
			/// </summary>
			public override bool Equals(object obj) {
				return (object)this == obj;
			}

			public int CompareTo(object other) {
				if ((object)this == other)
					return 0;
				return 1;
			}
		}

		internal class FaultTolerantAggregator : IAggregator, PivotTableHtmlWriter.IHtmlValueFormatter {
			IAggregator inner;
			Exception mergeError;

			internal FaultTolerantAggregator(IAggregator inner) {
				this.inner = inner;
			}

			public void Push(object v, Func<object, string, object> getValue) {
				inner.Push(v, getValue);
			}

			public object Value {
				get {
					if (mergeError != null)
						return null;
					return inner.Value;
				}
			}

			public ulong Count {
				get {
					if (mergeError != null)
						return 0;
					return inner.Count;
				}
			}

			/// <summary>
			/// After one failed merge, the value is null and the count is zero, and later merges
			/// are ignored. A faulted argument passes its error on; a healthy one is unwrapped, so
			/// the inner aggregator merges a plain aggregator.
			/// </summary>
			public void Merge(IAggregator aggr) {
				if (mergeError != null)
					return;
				var faultTolerantAggr = aggr as FaultTolerantAggregator;
				if (faultTolerantAggr != null) {
					if (faultTolerantAggr.mergeError != null) {
						mergeError = faultTolerantAggr.mergeError;
						return;
					}
					aggr = faultTolerantAggr.inner;
				}
				try {
					inner.Merge(aggr);
				} catch (Exception ex) {
					mergeError = ex;
				}
			}

			public object GetState() {
				return inner.GetState();
			}

			string PivotTableHtmlWriter.IHtmlValueFormatter.GetHtmlText() {
				return null;
			}

			/// <summary>
			/// Marks other-group cells with an otherValue class and a null data-value-index, and
			/// adds the trial title when unlicensed.
			/// </summary>
			IEnumerable<KeyValuePair<string, string>> PivotTableHtmlWriter.IHtmlValueFormatter.GetHtmlAttributes() {
				var attrs = new KeyValuePair<string, string>[] {
					new KeyValuePair<string, string>("class", "otherValue"),
					new KeyValuePair<string, string>("data-value-index", null)
				};
				if (!License.LicenseChecker.IsLicensed())
					return new KeyValuePair<string, string>[] { attrs[0], attrs[1], new KeyValuePair<string, string>("title", "PivotData Toolkit TRIAL") };
				return attrs;
			}
		}

		public enum TopMode {
			First = 0,
			Last = 1
		}
	}
}
