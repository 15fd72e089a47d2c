// Stands in for the data cube of the NReco.PivotData core library (no registry serves it): IPivotData,
// the dimension keys (Key, ValueKey), the in-memory cube PivotData that groups records by its
// dimensions and aggregates them, its serializable state (PivotDataState) and SliceQuery, written
// from what parts 010, 005 and 004 call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace NReco.PivotData {

	/// <summary>A data cube: one aggregator per combination of dimension keys.</summary>
	public interface IPivotData : IEnumerable<KeyValuePair<object[], IAggregator>> {
		string[] Dimensions { get; }
		IAggregatorFactory AggregatorFactory { get; }
		/// <summary>Number of aggregated cells (key combinations).</summary>
		int Count { get; }
		/// <summary>Aggregator for the keys; <see cref="Key.Empty"/> in a position gives the total over that dimension.</summary>
		IAggregator this[params object[] dimKeys] { get; }
	}

	public static class Key {
		/// <summary>Marks "any key" of a dimension: a subtotal or total position.</summary>
		public static readonly object Empty = new EmptyKey();

		public static bool IsEmpty(object key) => ReferenceEquals(key, Empty);

		sealed class EmptyKey {
			public override string ToString() => string.Empty;
		}
	}

	/// <summary>Keys of one cell along some dimensions; compared by value.</summary>
	public sealed class ValueKey {
		public static readonly ValueKey Empty1D = new ValueKey(Key.Empty);

		public object[] DimKeys { get; private set; }

		public ValueKey(params object[] dimKeys) { DimKeys = dimKeys; }

		public bool HasEmpty => Array.Exists(DimKeys, Key.IsEmpty);

		public override bool Equals(object obj) {
			var other = obj as ValueKey;
			if (other == null || other.DimKeys.Length != DimKeys.Length)
				return false;
			for (int i = 0; i < DimKeys.Length; i++)
				if (!Equals(DimKeys[i], other.DimKeys[i]))
					return false;
			return true;
		}

		/// <summary>Worked out on each call: callers may reuse a key and change its DimKeys.</summary>
		public override int GetHashCode() {
			var hash = new HashCode();
			foreach (var k in DimKeys)
				hash.Add(k);
			return hash.ToHashCode();
		}
	}

	/// <summary>
	/// In-memory cube: each record pushed goes to the aggregator of its dimension keys (a null key
	/// is kept as DBNull); totals over any dimensions are merged on first request and kept until
	/// more data comes.
	/// </summary>
	public class PivotData : IPivotData {
		readonly Dictionary<ValueKey, IAggregator> values = new Dictionary<ValueKey, IAggregator>();
		Dictionary<ValueKey, IAggregator> totals;

		public string[] Dimensions { get; private set; }
		public IAggregatorFactory AggregatorFactory { get; private set; }
		/// <summary>
		/// LazyTotals is only stored in this stub: totals over Key.Empty positions are always
		/// merged on the first request and dropped when more data comes, whether or not it is set.
		/// NReco.PivotData works out totals while data is processed when it is false.
		/// </summary>
		public bool LazyTotals { get; private set; }
		public int Count => values.Count;

		public PivotData(string[] dimensions, IAggregatorFactory aggregatorFactory, bool lazyTotals) {
			Dimensions = dimensions ?? throw new ArgumentNullException(nameof(dimensions));
			AggregatorFactory = aggregatorFactory ?? throw new ArgumentNullException(nameof(aggregatorFactory));
			LazyTotals = lazyTotals;
		}

		public void ProcessData(IEnumerable data, Func<object, string, object> getValue) {
			foreach (var record in data)
				Push(record, getValue);
		}

		public async Task ProcessDataAsync(IAsyncEnumerable<object> data, Func<object, string, object> getValue) {
			await foreach (var record in data)
				Push(record, getValue);
		}

		void Push(object record, Func<object, string, object> getValue) {
			var dimKeys = new object[Dimensions.Length];
			for (int i = 0; i < dimKeys.Length; i++)
				dimKeys[i] = getValue(record, Dimensions[i]) ?? DBNull.Value;
			GetOrAdd(new ValueKey(dimKeys)).Push(record, getValue);
		}

		internal IAggregator GetOrAdd(ValueKey key) {
			totals = null;
			if (!values.TryGetValue(key, out var aggr))
				values[key] = aggr = AggregatorFactory.Create();
			return aggr;
		}

		public IAggregator this[params object[] dimKeys] {
			get {
				if (dimKeys.Length != Dimensions.Length)
					throw new ArgumentException("Specified keys don't match PivotData dimensions");
				var key = new ValueKey(dimKeys);
				if (values.TryGetValue(key, out var aggr))
					return aggr;
				if (!key.HasEmpty)
					return AggregatorFactory.Create();
				totals = totals ?? new Dictionary<ValueKey, IAggregator>();
				if (!totals.TryGetValue(key, out aggr)) {
					aggr = AggregatorFactory.Create();
					foreach (var entry in values)
						if (Matches(dimKeys, entry.Key.DimKeys))
							aggr.Merge(entry.Value);
					totals[new ValueKey((object[])dimKeys.Clone())] = aggr;
				}
				return aggr;
			}
		}

		static bool Matches(object[] pattern, object[] keys) {
			for (int i = 0; i < pattern.Length; i++)
				if (!Key.IsEmpty(pattern[i]) && !Equals(pattern[i], keys[i]))
					return false;
			return true;
		}

		/// <summary>Replaces the cube's content with the state's cells; cells with the same keys are merged.</summary>
		public void SetState(PivotDataState state) {
			if (state.DimCount != Dimensions.Length)
				throw new ArgumentException("Incompatible number of dimensions", nameof(state));
			values.Clear();
			for (int i = 0; i < state.ValueKeys.Length; i++) {
				var key = new ValueKey(state.ValueKeys[i].Select(k => state.KeyValues[k]).ToArray());
				var aggr = AggregatorFactory.Create(state.Values[i]);
				if (values.TryGetValue(key, out var existing))
					existing.Merge(aggr);
				else
					values[key] = aggr;
			}
			totals = null;
		}

		public IEnumerator<KeyValuePair<object[], IAggregator>> GetEnumerator() =>
			values.Select(e => new KeyValuePair<object[], IAggregator>(e.Key.DimKeys, e.Value)).GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>
	/// A cube as plain arrays: the distinct keys, each cell's key indexes and each cell's aggregator
	/// state. Serialize/Deserialize keep it in a binary stream.
	/// </summary>
	public class PivotDataState {
		public uint DimCount { get; private set; }
		public object[] KeyValues { get; private set; }
		public uint[][] ValueKeys { get; private set; }
		public object[] Values { get; private set; }

		public PivotDataState(uint dimCount, object[] keyValues, uint[][] valueKeys, object[] values) {
			DimCount = dimCount;
			KeyValues = keyValues;
			ValueKeys = valueKeys;
			Values = values;
		}

		public PivotDataState(IPivotData pvtData) {
			var keyIndex = new Dictionary<object, uint>();
			var keys = new List<object>();
			var valueKeys = new List<uint[]>();
			var values = new List<object>();
			foreach (var entry in pvtData) {
				var idx = new uint[entry.Key.Length];
				for (int i = 0; i < idx.Length; i++) {
					if (!keyIndex.TryGetValue(entry.Key[i], out idx[i])) {
						idx[i] = keyIndex[entry.Key[i]] = (uint)keys.Count;
						keys.Add(entry.Key[i]);
					}
				}
				valueKeys.Add(idx);
				values.Add(entry.Value.GetState());
			}
			DimCount = (uint)pvtData.Dimensions.Length;
			KeyValues = keys.ToArray();
			ValueKeys = valueKeys.ToArray();
			Values = values.ToArray();
		}

		public void Serialize(Stream output) {
			using (var w = new BinaryWriter(output, Encoding.UTF8, true)) {
				w.Write(DimCount);
				w.Write(KeyValues.Length);
				foreach (var k in KeyValues)
					WriteValue(w, k);
				w.Write(ValueKeys.Length);
				for (int i = 0; i < ValueKeys.Length; i++) {
					foreach (var k in ValueKeys[i])
						w.Write(k);
					WriteValue(w, Values[i]);
				}
			}
		}

		public static PivotDataState Deserialize(Stream input) {
			using (var r = new BinaryReader(input, Encoding.UTF8, true)) {
				var dimCount = r.ReadUInt32();
				var keyValues = new object[r.ReadInt32()];
				for (int i = 0; i < keyValues.Length; i++)
					keyValues[i] = ReadValue(r);
				var valueKeys = new uint[r.ReadInt32()][];
				var values = new object[valueKeys.Length];
				for (int i = 0; i < valueKeys.Length; i++) {
					valueKeys[i] = new uint[dimCount];
					for (int j = 0; j < dimCount; j++)
						valueKeys[i][j] = r.ReadUInt32();
					values[i] = ReadValue(r);
				}
				return new PivotDataState(dimCount, keyValues, valueKeys, values);
			}
		}

		enum Tag : byte { Null, DBNull, Empty, String, Bool, Int, Long, ULong, UInt, Decimal, Double, DateTime, Array }

		static void WriteValue(BinaryWriter w, object v) {
			switch (v) {
				case null: w.Write((byte)Tag.Null); break;
				case DBNull _: w.Write((byte)Tag.DBNull); break;
				case string s: w.Write((byte)Tag.String); w.Write(s); break;
				case bool b: w.Write((byte)Tag.Bool); w.Write(b); break;
				case int i: w.Write((byte)Tag.Int); w.Write(i); break;
				case long l: w.Write((byte)Tag.Long); w.Write(l); break;
				case ulong ul: w.Write((byte)Tag.ULong); w.Write(ul); break;
				case uint ui: w.Write((byte)Tag.UInt); w.Write(ui); break;
				case decimal d: w.Write((byte)Tag.Decimal); w.Write(d); break;
				case double dbl: w.Write((byte)Tag.Double); w.Write(dbl); break;
				case DateTime dt: w.Write((byte)Tag.DateTime); w.Write(dt.ToBinary()); break;
				case object[] arr:
					w.Write((byte)Tag.Array);
					w.Write(arr.Length);
					foreach (var item in arr)
						WriteValue(w, item);
					break;
				default:
					if (Key.IsEmpty(v)) {
						w.Write((byte)Tag.Empty);
						break;
					}
					throw new NotSupportedException("Cannot serialize value of type " + v.GetType());
			}
		}

		static object ReadValue(BinaryReader r) {
			switch ((Tag)r.ReadByte()) {
				case Tag.Null: return null;
				case Tag.DBNull: return DBNull.Value;
				case Tag.Empty: return Key.Empty;
				case Tag.String: return r.ReadString();
				case Tag.Bool: return r.ReadBoolean();
				case Tag.Int: return r.ReadInt32();
				case Tag.Long: return r.ReadInt64();
				case Tag.ULong: return r.ReadUInt64();
				case Tag.UInt: return r.ReadUInt32();
				case Tag.Decimal: return r.ReadDecimal();
				case Tag.Double: return r.ReadDouble();
				case Tag.DateTime: return DateTime.FromBinary(r.ReadInt64());
				case Tag.Array:
					var arr = new object[r.ReadInt32()];
					for (int i = 0; i < arr.Length; i++)
						arr[i] = ReadValue(r);
					return arr;
				default: throw new InvalidDataException("Invalid cube state data");
			}
		}
	}

	/// <summary>
	/// Builds a new cube from another: keeps the chosen dimensions (all when none is chosen) and
	/// measures of a composite aggregator, and only the cells that pass every Where condition.
	/// </summary>
	public class SliceQuery {
		readonly IPivotData pvtData;
		readonly List<string> dimensions = new List<string>();
		readonly List<int> measures = new List<int>();
		readonly List<Func<KeyValuePair<object[], IAggregator>, bool>> conditions = new List<Func<KeyValuePair<object[], IAggregator>, bool>>();

		public SliceQuery(IPivotData pvtData) { this.pvtData = pvtData; }

		public SliceQuery Dimension(string dimension) {
			dimensions.Add(dimension);
			return this;
		}

		public SliceQuery Measure(int measureIndex) {
			measures.Add(measureIndex);
			return this;
		}

		public SliceQuery Where(Func<KeyValuePair<object[], IAggregator>, bool> condition) {
			conditions.Add(condition);
			return this;
		}

		public PivotData Execute(bool lazyTotals = true) {
			var dims = dimensions.Count > 0 ? dimensions.ToArray() : pvtData.Dimensions;
			var dimIdx = dims.Select(d => {
				var i = Array.IndexOf(pvtData.Dimensions, d);
				return i >= 0 ? i : throw new ArgumentException("Unknown dimension: " + d);
			}).ToArray();
			var factory = pvtData.AggregatorFactory;
			Func<IAggregator, IAggregator> pick = a => a;
			if (measures.Count > 0 && factory is CompositeAggregatorFactory composite) {
				var selected = measures.Select(m => composite.Factories[m]).ToArray();
				factory = selected.Length == 1 ? selected[0] : new CompositeAggregatorFactory(selected);
				pick = a => {
					var parts = ((CompositeAggregator)a).Aggregators;
					return selected.Length == 1 ? parts[measures[0]] : new CompositeAggregator(measures.Select(m => parts[m]).ToArray());
				};
			}
			var result = new PivotData(dims, factory, lazyTotals);
			foreach (var entry in pvtData) {
				if (!conditions.All(c => c(entry)))
					continue;
				result.GetOrAdd(new ValueKey(dimIdx.Select(i => entry.Key[i]).ToArray())).Merge(pick(entry.Value));
			}
			return result;
		}
	}
}
