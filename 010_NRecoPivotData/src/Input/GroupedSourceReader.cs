/*
 * Loads pivot state from rows that are already grouped, where each row carries per-group fields
 * such as a count, sum or min instead of raw facts. A read method builds a LoadStateFromSource,
 * calls Initialize, feeds the rows through AddRow and ends with BuildState; Initialize must come
 * first because it creates the lists that AddRow fills. AddRow turns dimension values into shared
 * integer ids and asks a composer, chosen by aggregator name, to read that aggregator's state from
 * named fields of the row. Composers build field names from the aggregator's parameters and
 * convert each value with ConvertTo, and two wrappers rescale averages and variances into
 * accumulated totals.
 */
using NReco.PivotData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace NReco.PivotData.Input {
	/// <summary>
	/// Reader that allows to load <see cref="PivotDataState"/> from a source of grouped records where every row 
	/// may contain predefined set of aggregators values (e.g. this type of data source may hold count and sum on the detalized level, 
	/// but not enough information to compute average).
	/// </summary>
	public class GroupedSourceReader {

		/// <summary>
		/// Callback-style reader: it is handed a function that receives the rows plus a getter
		/// returning a named field of a row, and ReadState passes it the loop that fills the
		/// loader.
		/// </summary>
		Action<Action<IEnumerable, Func<object,string,object> >> readData;
		IPivotDataSource source;

		/// <summary>
		/// Name of the field holding each grouped row's record count; most composers read it as
		/// their first state element, and multi-aggregator rows also copy it into a trailing slot.
		/// </summary>
		string countDim;

		IList<IAggregatorStateComposer> aggregatorStateComposers;
		/// <summary>
		/// Filled by RegisterKnownAggregators during construction; entries added later are still
		/// used by the next read, because Initialize indexes the list anew on each read.
		/// </summary>
		public IList<IAggregatorStateComposer> AggregatorStateComposers {
			get { return aggregatorStateComposers; }
			private set {
				aggregatorStateComposers = value;
			}
		}

		/// <summary>
		/// source is set only after the chained constructor runs, so only instances made here can
		/// take the asynchronous path in ReadStateAsync.
		/// </summary>
		public GroupedSourceReader(IPivotDataSource source, string countDim) : this(source.ReadData, countDim) {
			this.source = source;
		}

		/// <summary>
		/// With only a delegate, source stays null and ReadStateAsync falls back to the synchronous
		/// ReadState.
		/// </summary>
		public GroupedSourceReader(Action< Action<IEnumerable, Func<object,string,object>> > readData, string countDim) {
			this.readData = readData;

			this.countDim = countDim;

			AggregatorStateComposers = new List<IAggregatorStateComposer>();
			RegisterKnownAggregators();
		}

		/// <summary>
		/// Field names are format patterns filled with the aggregator's Params, so Sum with param
		/// Amount reads countDim and Amount_Sum. Composers are later indexed by name, so when two
		/// share a name the one added last is used.
		/// </summary>
		protected virtual void RegisterKnownAggregators() {
			AggregatorStateComposers.Add( new CountAggregatorStateComposer("Count", countDim, "{0}_Count", typeof(ulong)) );
			AggregatorStateComposers.Add( new ArrayAggregatorStateComposer("Sum", new[] {countDim, "{0}_Sum"}, new[] {typeof(ulong), typeof(decimal)} ) );
			AggregatorStateComposers.Add( new AverageToSumComposer( 
				new ArrayAggregatorStateComposer("Average", new[] {countDim, "{0}_Average"}, new[] {typeof(ulong), typeof(decimal)} ) ) );
			AggregatorStateComposers.Add( new ArrayAggregatorStateComposer("Min", new[] {countDim, "{0}_Min"}, new[] {typeof(ulong), typeof(object)} ) );
			AggregatorStateComposers.Add( new ArrayAggregatorStateComposer("Max", new[] {countDim, "{0}_Max"}, new[] {typeof(ulong), typeof(object)} ) );
			AggregatorStateComposers.Add( new ArrayAggregatorStateComposer("CountUnique", new[] {countDim, "{0}_CountUnique"}, new[] {typeof(ulong), typeof(object[])} ) );
			AggregatorStateComposers.Add( new SingleAggregatorStateComposer("List", "{0}_List", typeof(object[]) ) );
			AggregatorStateComposers.Add( new ArrayAggregatorStateComposer("ListUnique", new[] {countDim, "{0}_ListUnique"}, new[] {typeof(ulong), typeof(object[])} ) );
			AggregatorStateComposers.Add( new ArrayAggregatorStateComposer("ListUnique", new[] {countDim, "{0}_ListUnique"}, new[] {typeof(ulong), typeof(object[])} ) );
			AggregatorStateComposers.Add( new VarianceAccumulatorComposer(
				new ArrayAggregatorStateComposer("Variance", new[] {countDim, "{0}_Average", "{0}_Variance"}, new[] {typeof(ulong), typeof(double), typeof(double)} ) ) );
		}

		/// <summary>
		/// Rows arrive as an async stream; the token goes both to the stream enumeration and to
		/// ReadDataAsync, and the loader steps match ReadState.
		/// </summary>
		public virtual async Task<PivotDataState> ReadStateAsync(PivotDataConfiguration pvtConfig, CancellationToken cancellationToken = default) {

			if (source == null) {
				var state = ReadState(pvtConfig);
				return state;
			}
			
			var loader = new LoadStateFromSource(this, pvtConfig);

			loader.Initialize();

			await source.ReadDataAsync(async (rows, evalFunc) => {
				await foreach (var row in rows.WithCancellation(cancellationToken)) {
					loader.AddRow(row, evalFunc);
				}
			}, cancellationToken);
			return loader.BuildState();
		}

		/// <summary>
		/// Creates an empty pivot through the factory, then replaces its contents with the loaded
		/// state.
		/// </summary>
		public virtual async Task<IPivotData> ReadAsync(PivotDataConfiguration pvtConfig, PivotDataFactory pvtDataFactory, CancellationToken cancellationToken = default) {
			var pvt = pvtDataFactory.Create(pvtConfig);
			var state = await ReadStateAsync(pvtConfig,cancellationToken);
			pvt.SetState(state);
			return pvt;
		}

		/// <summary>
		/// The loader lives only for this call, so each read starts with fresh key ids.
		/// </summary>
		public virtual PivotDataState ReadState(PivotDataConfiguration pvtConfig) {
			var loader = new LoadStateFromSource(this, pvtConfig);

			loader.Initialize();

			readData( (rows, evalFunc) => {				
				foreach (var row in rows)
					loader.AddRow(row, evalFunc);
			});

			var state = loader.BuildState();

			return state;
		}

        public virtual IPivotData Read(PivotDataConfiguration pvtConfig, PivotDataFactory pvtDataFactory) {
			var pvt = pvtDataFactory.Create(pvtConfig);
			var state = ReadState(pvtConfig);
			pvt.SetState(state);
			return pvt;
		}

		/// <summary>
		/// Collects grouped rows into the value table, per-row key ids and per-row aggregator
		/// states from which PivotDataState is built.
		/// </summary>
		protected class LoadStateFromSource {

			/// <summary>
			/// keyValues holds each distinct dimension value once in first-seen order;
			/// keyValueIndex maps a value back to its position, which is the id stored in rowKeys.
			/// </summary>
			List<object> keyValues;
			Dictionary<object, uint> keyValueIndex;
			List<uint[]> rowKeys;
			List<object> rowValues;

			string[] dimensions;

			Dictionary<string, IAggregatorStateComposer> composersByName;

			GroupedSourceReader reader;

			PivotDataConfiguration config;

			internal LoadStateFromSource(GroupedSourceReader _source, PivotDataConfiguration _cfg) {

				reader = _source;

				config = _cfg;
			}

			internal void Initialize() {
		
				keyValues = new List<object>();
				keyValueIndex = new Dictionary<object, uint>();
				rowKeys = new List<uint[]>();
				rowValues = new List<object>();

				dimensions = config.Dimensions;

				composersByName = new Dictionary<string, IAggregatorStateComposer>();
				// A later composer with the same AggregatorName overwrites an earlier one here.
				foreach (var aggrStateComposer in reader.AggregatorStateComposers) {
                    composersByName[aggrStateComposer.AggregatorName] = aggrStateComposer;
				}
			}

			/// <summary>
			/// Throws NotSupportedException when the configuration names an aggregator with no
			/// registered composer.
			/// </summary>
			IAggregatorStateComposer GetComposer(string aggrName) {
				IAggregatorStateComposer result = null;
				if (!composersByName.TryGetValue(aggrName, out result))
					throw new NotSupportedException(string.Format("Unknown aggregator '{0}'", aggrName));
				return result;
			}
			
			internal void AddRow(object row, Func<object,string,object> getValue) {
		
				uint[] keyIds = new uint[ dimensions.Length ];

				for (var i=0;i<dimensions.Length;i++) {
					// Null is stored as DBNull.Value so it can serve as a dictionary key. The
					// index is shared by all dimensions: rows with country US, UK, US get ids 0,
					// 1, 0, and the same value under another dimension reuses its id.
					var keyVal = getValue(row, dimensions[i]) ?? DBNull.Value;
					uint keyId;
                    if (!keyValueIndex.TryGetValue(keyVal, out keyId)) {
                        keyId = Convert.ToUInt32( keyValues.Count );
						keyValues.Add(keyVal);
						keyValueIndex[ keyVal ] = keyId;
					}
					keyIds[i] = keyId;
				}

				rowKeys.Add(keyIds);

				// One aggregator stores its state directly with no count slot; several aggregators
				// store an array one longer than the aggregator list, whose last element is the
				// raw countDim value, so two aggregators give three slots with the count at index
				// 2.
				if (config.Aggregators.Length==1) {
					rowValues.Add( GetComposer(config.Aggregators[0].Name).GetAggregatorState(config.Aggregators[0], row, getValue) );
				} else {
					var aggrValues = new object[config.Aggregators.Length+1];
					for (var i=0; i<config.Aggregators.Length; i++) {
						var aggrCfg = config.Aggregators[i];
						aggrValues[i] = GetComposer(aggrCfg.Name).GetAggregatorState(aggrCfg, row, getValue);
					}
					aggrValues[config.Aggregators.Length] = getValue(row, reader.countDim);
					rowValues.Add(aggrValues);
				}
				
			}

			/// <summary>
			/// Packs the collected lists into arrays, passing the dimension count along with the
			/// key table, row keys and row states.
			/// </summary>
			internal PivotDataState BuildState() {

				if (!License.LicenseChecker.B() && rowKeys.Count>100000)
					throw new Exception("Too many values (trial version limitation: max 100,000)");

				return new PivotDataState(Convert.ToUInt32(dimensions.Length), keyValues.ToArray(), rowKeys.ToArray(), rowValues.ToArray());
			}
		}

		/// <summary>
		/// Used when an aggregator has no Params, so string.Format still receives an argument
		/// array.
		/// </summary>
		readonly static object[] EmptyParams = new object[0];

		/// <summary>
		/// Reads one aggregator's state from a grouped row through the supplied field getter.
		/// </summary>
		public interface IAggregatorStateComposer {
			string AggregatorName { get; }
			object GetAggregatorState(AggregatorFactoryConfiguration aggrCfg, object row, Func<object,string,object> getValue);
		}

		public class SingleAggregatorStateComposer : IAggregatorStateComposer {

			public string AggregatorName { get; private set; }

			readonly string paramField;
			readonly Type paramType;
			public SingleAggregatorStateComposer(string aggrName, string paramField, Type paramType) {
				AggregatorName = aggrName;

				this.paramField = paramField;
				this.paramType = paramType;
			}

			/// <summary>
			/// Pattern {0}_List with param Amount gives Amount_List; a pattern containing {0} with
			/// no params throws FormatException, which is not wrapped.
			/// </summary>
			protected virtual string FormatParamField(object[] aggrParams) {
				return string.Format(paramField, aggrParams);
			}

			/// <summary>
			/// Getter failures surface as ArgumentException and conversion failures as
			/// InvalidCastException, both naming the aggregator and field; DBNull becomes null, and
			/// null is returned without conversion.
			/// </summary>
			public object GetAggregatorState(AggregatorFactoryConfiguration aggrCfg, object row, Func<object,string,object> getValue) {
				string valField = FormatParamField(aggrCfg.Params ?? EmptyParams);

				object aggrState;
				try {
					aggrState = getValue(row, valField);
				} catch ( Exception ex) {
					throw new ArgumentException(string.Format("Cannot compose '{0}' aggregator state from field '{1}': {2}", 
						AggregatorName, valField, ex.Message), ex);
				}
				
				if (DBNull.Value.Equals(aggrState))
					aggrState = null;

				// A target type of object keeps the value exactly as read.
				if (aggrState!=null && paramType!=typeof(object)) {
					try {
						aggrState = ConvertTo(aggrState, paramType);
					} catch (Exception ex) {
						throw new System.InvalidCastException(string.Format("Cannot compose '{0}' aggregator state from field '{1}': {2}", 
							AggregatorName, valField, ex.Message), ex);
					}
				}

				return aggrState;

			}			
		}

		public class ArrayAggregatorStateComposer : IAggregatorStateComposer {

			public string AggregatorName { get; private set; }

			readonly string[] paramFields;
			readonly Type[] paramTypes;
			public ArrayAggregatorStateComposer(string aggrName, string[] paramFields, Type[] paramTypes) {
				AggregatorName = aggrName;

				this.paramFields = paramFields;
				this.paramTypes = paramTypes;
			}

			/// <summary>
			/// Reads one field per pattern into an array in pattern order, applying the same
			/// DBNull, conversion and error rules to each element, so Min with param Price yields
			/// [count, Price_Min].
			/// </summary>
			public object GetAggregatorState(AggregatorFactoryConfiguration aggrCfg, object row, Func<object,string,object> getValue) {
				object[] aggrArray = new object[paramFields.Length];
				for (int i = 0; i < aggrArray.Length; i++) {
					var valField = string.Format(paramFields[i], aggrCfg.Params ?? EmptyParams);
					object aggrVal;
					try {
						aggrVal = getValue( row, valField);
					} catch (Exception ex) {
						throw new ArgumentException(string.Format("Cannot compose '{0}' aggregator state from field '{1}': {2}", 
							AggregatorName, valField, ex.Message), ex);
					}
				
					if (DBNull.Value.Equals(aggrVal))
						aggrVal = null;

					if (aggrVal!=null && paramTypes[i]!=typeof(object)) {
						try {
							aggrVal = ConvertTo(aggrVal, paramTypes[i]);
						} catch (Exception ex) {
							throw new System.InvalidCastException(string.Format("Cannot compose '{0}' aggregator state from field '{1}': {2}", 
								AggregatorName, valField, ex.Message), ex);
						}
					}
					aggrArray[i] = aggrVal;
				}
				return aggrArray;
			}
		}

		internal class CountAggregatorStateComposer : SingleAggregatorStateComposer {
			readonly string defaultField;
			internal CountAggregatorStateComposer(string aggrName, string defaultParam, string paramField, Type paramType) : base(aggrName, paramField, paramType) {
				defaultField=defaultParam;
			}

			/// <summary>
			/// Reads the countDim field itself when Count has no parameter or a blank first one;
			/// otherwise param Amount reads Amount_Count.
			/// </summary>
			protected override string FormatParamField(object[] aggrParams) {
				if (aggrParams.Length==0 ||  String.IsNullOrWhiteSpace(aggrParams[0] as string))
					return defaultField;
				return base.FormatParamField(aggrParams);
			}
		}

		internal class AverageToSumComposer : IAggregatorStateComposer {
			readonly IAggregatorStateComposer innerComposer;
			internal AverageToSumComposer(IAggregatorStateComposer stateComposer) {
				innerComposer = stateComposer;
			}

			public string AggregatorName {
				get { return innerComposer.AggregatorName; }
			}

			/// <summary>
			/// Source rows carry an average, but merging needs a sum, so the average is multiplied
			/// by the row count: an average of 2.5 over 4 rows becomes 10. When either value is
			/// null, the pair is returned unchanged.
			/// </summary>
			public object GetAggregatorState(AggregatorFactoryConfiguration aggrCfg, object row, Func<object,string,object> getValue) {
				object[] aggrState = innerComposer.GetAggregatorState(aggrCfg, row, getValue) as object[];
                if (aggrState[0] != null && aggrState[1] != null) {
                    // need sum of values for average
                    aggrState[1] = Convert.ToDecimal(aggrState[1]) * Convert.ToUInt32(aggrState[0]);
                }
                return aggrState;
			}
		}

		internal class VarianceAccumulatorComposer : IAggregatorStateComposer {
			readonly IAggregatorStateComposer innerComposer;
			internal VarianceAccumulatorComposer(IAggregatorStateComposer stateComposer) {
				innerComposer = stateComposer;
			}

			public string AggregatorName {
				get { return innerComposer.AggregatorName; }
			}

			public object GetAggregatorState(AggregatorFactoryConfiguration aggrCfg, object row, Func<object,string,object> getValue) {
				object[] aggrState = innerComposer.GetAggregatorState(aggrCfg, row, getValue) as object[];
				// A null count converts to 0, so a present variance is then scaled to 0.
				ulong cnt = Convert.ToUInt64(aggrState[0]);
				// This cast checks that the average field came through as a double when present; a
				// value of another type makes it throw here.
				_ = (double?)aggrState[1];
				double? variance = (double?)aggrState[2];
				// The variance is scaled by the count so that groups can be merged as accumulated
				// totals: a variance of 0.5 over 6 rows is stored as 3. A null variance is left as read.
				if (variance != null)
					aggrState[2] = variance.Value * cnt;
				return aggrState;
			}
		}

		/// <summary>
		/// Array targets are not converted: the value must itself be an array whose element type is
		/// assignable to the target's, so string[] passes unchanged for object[], and anything else
		/// throws.
		/// </summary>
		static object ConvertTo(object value, Type targetType) {
			if (value != null && targetType.IsArray) {
				var valueType = value.GetType();
				if (!valueType.IsArray || !targetType.GetElementType().IsAssignableFrom(valueType.GetElementType()))
					throw new System.InvalidCastException(string.Format("Invalid cast from '{0}' to '{1}'", valueType, targetType));                
				return value;
			}
            // A value already of the target type skips conversion.
            if (value != null && value.GetType() == targetType)
                return value;

            // BigInteger is cast explicitly for the listed integer and decimal targets, and a
            // value out of range throws OverflowException; other targets fall through to
            // Convert.ChangeType.
            if (value is System.Numerics.BigInteger) {
            	var bigIntVal = (System.Numerics.BigInteger)value;
            	if (targetType==typeof(decimal))
			        return (decimal)bigIntVal;
			    if (targetType==typeof(long))
					return (long)bigIntVal;
			    if (targetType==typeof(ulong))
					return (ulong)bigIntVal;
			    if (targetType==typeof(int))
					return (int)bigIntVal;
			    if (targetType==typeof(uint))
					return (uint)bigIntVal;
            }

            // Decimal has no NaN, so a NaN double or float is rejected with a clear message before
            // ChangeType runs.
            if (IsNaNValue(value) && targetType == typeof(decimal))
                throw new Exception("NaN value cannot be converted to Decimal");

            return Convert.ChangeType(value, targetType );
		}

		/// <summary>
		/// Only double and float can be NaN; any other type returns false.
		/// </summary>
		internal static bool IsNaNValue(object value) {
			if (value is double) {
				var d = (double)value;
				if (Double.IsNaN(d))
					return true;
			}
			if (value is float) {
				var f = (float)value;
				if (Single.IsNaN(f))
					return true;
			}
			return false;
		}

	}

}
