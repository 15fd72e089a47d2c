/*
 * Holds pivot aggregators in flat arrays built once from a PivotDataState. The constructor creates
 * one aggregator per stored value, records the dimension key objects for each value, and then
 * indexes keys and key-index combinations, merging entries whose combinations repeat. The indexer
 * turns dimension keys into key indexes and returns one of three things: the stored aggregator, a
 * fresh empty aggregator for an unknown combination, or a subtotal computed by scanning all stored
 * values and cached per index array. Enumeration walks the same arrays and skips slots emptied by
 * merging.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Collections;

namespace NReco.PivotData {
	/// <summary>
	/// PivotData that pre-calculates aggregators for all ValueKeys. After the FixedPivotData is created with 
	/// <see cref="PivotData.CreateFixed"/> method, PivotData is not needed anymore.
	/// </summary>
	public class FixedPivotData : IPivotData, IEnumerable<KeyValuePair<object[], IAggregator>> {
		private PivotDataState state;
		string[] dimensions;
		IAggregatorFactory aggregator;

		/// <summary>
		/// Maps each key object to its position in state.KeyValues; when several positions hold
		/// equal keys, the last one wins.
		/// </summary>
		Dictionary<Object, UInt32> keyIdx;
		/// <summary>
		/// Maps an array of per-dimension key indexes to the last position in state.ValueKeys
		/// holding that combination.
		/// </summary>
		Dictionary<UInt32[], UInt32> valueIdx;

		/// <summary>
		/// Parallel to state.Values and state.ValueKeys; a slot becomes null when its aggregator is
		/// merged into a later duplicate.
		/// </summary>
		IAggregator[] valueAggr;
		Object[][] valueDimValues;

		/// <summary>
		/// Starts at the number of value keys and drops by one per merged duplicate, so Count
		/// reports distinct combinations.
		/// </summary>
		int aggCount;

		/// <summary>
		/// Dimensions of source PivotData
		/// </summary>
		public string[] Dimensions {
			get {
				return dimensions;
			}
		}

		/// <summary>
		/// Aggregator factory of source PivotData
		/// </summary>
		public IAggregatorFactory AggregatorFactory {
			get {
				return aggregator;
			}
		}

		/// <summary>
		/// Returns total count of aggregated values
		/// </summary>
		public int Count {
			get {
				return aggCount;
			}
		}


		/// <summary>
		/// Creates FixedPivotData for specified PivotData state.
		/// </summary>
		/// <param name="dimensions">PivotData dimensions</param>
		/// <param name="aggregator">PivotData aggregator factory</param>
		/// <param name="pvtState">PivotData state</param>
		public FixedPivotData(String[] dimensions, IAggregatorFactory aggregator, PivotDataState pvtState) {
			this.state = pvtState;
			aggCount = this.state.ValueKeys.Length;
			this.dimensions = dimensions;
			if (this.state.DimCount != (UInt32)dimensions.Length)
				throw new ArgumentException("Incompatible number of dimensions","pvtState");
			if (!License.LicenseChecker.B()) {
				if (pvtState.Values.Length > 100000)
					throw new Exception("Too many values (trial version limitation: max 100,000)");
			}
			this.aggregator = aggregator;

			// Order matters: BuildDimValues reads valueAggr and BuildIndexes merges into it. Slots
			// nulled later by BuildIndexes keep their dimension values, but enumeration skips
			// them.
			CreateAggregators();
			BuildDimValues();
			aggrCache = new Dictionary<UInt32[], IAggregator>(KeyArrayComparer.Create(dimensions.Length, state.KeyValues.Length));
			BuildIndexes();
		}

		private void CreateAggregators() {
			this.valueAggr = new IAggregator[state.Values.Length];
			// Chunk size per processor. For example, 80,000 values on 8 processors gives 10,000,
			// which takes the parallel path; 30,000 values on 4 processors gives 7,500, which runs
			// in one loop.
			int range = state.Values.Length / (Environment.ProcessorCount > 0 ? Environment.ProcessorCount : 1);
			var aggrFunc = new Action<Tuple<int, int>, ParallelLoopState>((Tuple<int, int> r, ParallelLoopState loopState) => {
				for (int i = r.Item1; i < r.Item2; i++) {
					valueAggr[i] = aggregator.Create(state.Values[i]);
				}
			});
			if (range < 10000) {
				aggrFunc(new Tuple<int, int>(0, state.Values.Length), null);
			} else {
				// Each partition is a half-open index range and writes only its own slots of
				// valueAggr, so no locking is needed.
				Parallel.ForEach(Partitioner.Create(0, state.Values.Length, range), aggrFunc);
			}
		}

		private void BuildDimValues() {
			if (valueDimValues==null) {
				var valueAggr = this.valueAggr;
				var keyValues = state.KeyValues;
				var valueIdx = state.ValueKeys;
				valueDimValues = new Object[valueIdx.Length][];
				for (var i=0; i<valueDimValues.Length; i++) {
					if (valueAggr[i]!=null) {
						var keys = valueIdx[i];
						var keyVals = new Object[keys.Length];
						for (var j = 0; j < keyVals.Length; j++)
							keyVals[j] = keyValues[(int)keys[j]];
						valueDimValues[i] = keyVals;
					}
				}
			}
		}

		private void BuildIndexes() {
			keyIdx = new Dictionary<Object, UInt32>(state.KeyValues.Length);
			bool hasEmptyKey = false;
			for (UInt32 i = 0; i < state.KeyValues.Length; i++) {
				var key = state.KeyValues[i];
				keyIdx[key] = i;
				if (Key.IsEmpty(key))
					hasEmptyKey = true;
			}
			// Ensures Key.Empty always resolves, both in the indexer and in CalcSubTotalAggr,
			// using UInt32.MaxValue as its index.
			if (!hasEmptyKey)
				keyIdx[Key.Empty] = UInt32.MaxValue;

			valueIdx = new Dictionary<UInt32[], UInt32>(state.ValueKeys.Length, KeyArrayComparer.Create((int)state.DimCount, state.KeyValues.Length));
			UInt32 prev_valIdx;
			for (UInt32 valIdx = 0; valIdx < state.ValueKeys.Length; valIdx++) {
				var fullKey = state.ValueKeys[valIdx];
				// For ValueKeys [0,1], [2,3], [0,1], slot 2 merges slot 0's aggregator, slot 0 is
				// set to null, and Count falls from 3 to 2.
				if (valueIdx.TryGetValue(fullKey, out prev_valIdx)) {
					valueAggr[valIdx].Merge(valueAggr[prev_valIdx]);
					valueAggr[prev_valIdx] = null;
					aggCount--;
				}
				valueIdx[fullKey] = valIdx;
			}
		}

		/// <summary>
		/// Returns raw PivotTable state that can be used for DataPivot creation.
		/// </summary>
		/// <returns>PivotTable state as data structure</returns>
		public PivotDataState GetState() {
			return state;
		}

		/// <summary>
		/// Returns aggregator for specified dimension keys.
		/// </summary>
		/// <param name="dimKeys">dimension keys</param>
		public IAggregator this[params object[] dimKeys] {
			get {
				// An argument count that differs from the dimension count is rejected, and so is
				// any key missing from keyIdx.
				if (dimKeys.Length != dimensions.Length)
					throw new ArgumentException("Specified value key doesn't match FixedPivotData dimensions");
				UInt32[] dimIdx = new uint[dimKeys.Length];
				UInt32 keyIdxV;
				bool hasEmptyKey = false;
				for (int i=0; i<dimIdx.Length; i++) {
					var key = dimKeys[i];
					if (Key.IsEmpty(key))
						hasEmptyKey = true;
					if (!keyIdx.TryGetValue(key, out keyIdxV))
						throw new ArgumentException( String.Format("Unknown key of dimension '{0}': {1}", dimensions[i], key) );
					dimIdx[i] = keyIdxV;
				}
				// Any empty key means a subtotal request, which goes through the cache instead of
				// a plain lookup.
				if (hasEmptyKey) {
					return GetSubTotalAggr(dimIdx);
				}
				UInt32 idx;
				// A combination of known keys that was never stored yields a new empty aggregator,
				// which is not cached.
				if (!valueIdx.TryGetValue(dimIdx, out idx)) {
					return aggregator.Create();
				}
				return valueAggr[idx];
			}
		}

		Dictionary<UInt32[], IAggregator> aggrCache = null;

		private IAggregator GetSubTotalAggr(UInt32[] dimIdx) {
			UInt32 valIdx;
			// A stored combination that already contains an empty key is returned directly without
			// aggregation.
			if (valueIdx.TryGetValue(dimIdx,out valIdx)) {
				return valueAggr[valIdx];
			}
			IAggregator aggr;
			// The lock covers only cache reads and writes; the calculation runs outside it, so
			// concurrent callers may compute the same subtotal, and the last write is kept.
			lock (aggrCache) {
				if (aggrCache.TryGetValue(dimIdx, out aggr))
					return aggr;
			}

			aggr = CalcSubTotalAggr(dimIdx);
			lock (aggrCache)
				aggrCache[dimIdx] = aggr;
			return aggr;
		}


		private IAggregator CalcSubTotalAggr(UInt32[] dimIdx) {
			int dimLen = dimensions.Length;
			var ret = aggregator.Create();

			// The empty key's index acts as a wildcard in the match below.
			UInt32 emptyIdx = keyIdx[Key.Empty];

			UInt32[][] valIdxs = state.ValueKeys;
			for (int valIdx = 0, cnt=valIdxs.Length; valIdx<cnt; valIdx++) {
				var curAggr=valueAggr[valIdx];
				if (curAggr!=null) {
					var valKeyIdx = valIdxs[valIdx];
					bool merge = true;
					// A stored value is merged when every non-wildcard position matches; for
					// example, dimIdx [5, emptyIdx] collects every value whose first key index is
					// 5.
					for (int j = 0; j<dimLen; j++)
						if (dimIdx[j] != emptyIdx && dimIdx[j] != valKeyIdx[j]) {
							merge = false;
							break;
						}
					if (merge)
						ret.Merge(curAggr);
				}
			}
			return ret;
		}

		class KeyArrayComparer : IEqualityComparer<UInt32[]> {

			int multiplier;
			public KeyArrayComparer(int dimProd) {
				// The multiplier is the key count capped at 314159 and serves as the base of a
				// positional hash.
				this.multiplier = Math.Min(dimProd, 314159);
			}

			public static IEqualityComparer<UInt32[]> Create(int n, int dimProd) {
				if (n==1)
					return new SingleKeyComparer();
				if (n==2)
					return new PairKeyComparer(dimProd);
				return new KeyArrayComparer(dimProd);
			}

			public bool Equals(UInt32[] x, UInt32[] y) {
				if (x==y)
					return true;
				if (x.Length!=y.Length)
					return false;
				for (int i = 0; i < x.Length; i++) {
					if (x[i] != y[i])
						return false;
				}
				return true;
			}

			public int GetHashCode(UInt32[] obj) {
				if (obj == null)
					return 0;
				int hc = obj.Length;
				for (int i = 0; i < obj.Length; i++) {
					// With multiplier 10, the array [2,3] hashes as 2, then 2*10+2=22, then
					// 22*10+3=223.
					hc = hc * multiplier + (int) obj[i];
				}
				return hc;
			}
		}

		class SingleKeyComparer : IEqualityComparer<UInt32[]> {

			public bool Equals(UInt32[] x, UInt32[] y) {
				if (x.Length != y.Length)
					return false;
				return x[0] == y[0];
			}

			public int GetHashCode(UInt32[] obj) {
				if (obj == null)
					return 0;
				// With a single dimension, the lone key index is used directly as the hash.
				return (int)obj[0];
			}
		}

		class PairKeyComparer : IEqualityComparer<UInt32[]> {
			int multiplier;
			public PairKeyComparer(int dimProd) {
				this.multiplier = Math.Min(dimProd, 314159);
			}

			public bool Equals(UInt32[] x, UInt32[] y) {
				if (x.Length != y.Length)
					return false;
				return x[0] == y[0] && x[1] == y[1];
			}

			public int GetHashCode(UInt32[] obj) {
				if (obj == null)
					return 0;
				// With multiplier 10, the pair [2,3] hashes to 23.
				return (int)obj[0] * multiplier + (int)obj[1];
			}
		}

		#region IEnumerable<KeyValuePair<object[], IAggregator>> implementation
		/// <summary>
		/// Returns enumerator for PivotData grouped by full content
		/// </summary>
		public IEnumerator<KeyValuePair<object[], IAggregator>> GetEnumerator() {
			return new FixedPivotEnumerator(this);
		}
		#endregion

		#region IEnumerable implementation
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		#endregion

		class FixedPivotEnumerator : IEnumerator<KeyValuePair<object[], IAggregator>> {
			
			readonly int count;
			readonly IAggregator[] aggregators;
			readonly Object[][] dimValues;

			int position = -1;

			internal FixedPivotEnumerator(FixedPivotData pd) {
				// Captures the arrays by reference, so merges made after enumeration starts would
				// be visible.
				count = pd.valueDimValues.Length;
				aggregators = pd.valueAggr;
				dimValues = pd.valueDimValues;
			}

			#region IEnumerator implementation
			public bool MoveNext() {
				// Advances past null slots; when the end is reached, position goes back to -1 and
				// false is returned.
				do {
					position++;
					if (position >= count) {
						position = -1;
						return false;
					}
				} while (aggregators [position]==null);
				return true;
			}

			public void Reset() {
				position = -1;
			}

			public KeyValuePair<object[], IAggregator> Current {
				get {
					// Reading Current before the first MoveNext or after the end indexes -1, and
					// the resulting IndexOutOfRangeException becomes InvalidOperationException.
					try {
						return new KeyValuePair<object[], IAggregator>(dimValues[position], aggregators[position]);
					} catch (IndexOutOfRangeException) {
						throw new InvalidOperationException();
					}
				}
			}

			object IEnumerator.Current {
				get {
					return Current;
				}
			}

			public void Dispose() {
			}
			#endregion
		}
	}
}
