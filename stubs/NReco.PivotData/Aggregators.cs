// Stands in for the aggregators of the NReco.PivotData core library (no registry serves it): the
// IAggregator/IAggregatorFactory contracts and the count, sum, average, min, max, unique, list,
// variance, quantile, mode, composite and formula aggregators that parts 010, 005 and 004 call.
// States follow the shapes part 010's GroupedSourceReader composes: Count is a ulong; Sum and
// Average are {count, sum}; Min/Max {count, value}; CountUnique/ListUnique {count, values[]};
// List is values[]; Variance {count, mean, mean * count of squared deviations}.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NReco.PivotData {

	public interface IAggregator {
		void Push(object v, Func<object, string, object> getValue);
		object Value { get; }
		ulong Count { get; }
		void Merge(IAggregator aggr);
		object GetState();
	}

	public interface IAggregatorFactory {
		IAggregator Create();
		IAggregator Create(object state);
	}

	public enum VarianceAggregatorValueType { Variance, SampleVariance, StdDev, SampleStdDev }

	public class CountAggregatorFactory : IAggregatorFactory {
		/// <summary>Null counts every record; otherwise only records whose field has a value.</summary>
		public string Field { get; private set; }
		public CountAggregatorFactory(string field) { Field = field; }
		public IAggregator Create() => new FieldAggregator(Field, FieldAggregator.Kind.Count);
		public IAggregator Create(object state) => FieldAggregator.FromState(Field, FieldAggregator.Kind.Count, state);
		public override string ToString() => Field == null ? "Count" : "Count of " + Field;
	}

	public class SumAggregatorFactory : IAggregatorFactory {
		public string Field { get; private set; }
		public SumAggregatorFactory(string field) { Field = field; }
		public IAggregator Create() => new FieldAggregator(Field, FieldAggregator.Kind.Sum);
		public IAggregator Create(object state) => FieldAggregator.FromState(Field, FieldAggregator.Kind.Sum, state);
		public override string ToString() => "Sum of " + Field;
	}

	public class AverageAggregatorFactory : IAggregatorFactory {
		public string Field { get; private set; }
		public AverageAggregatorFactory(string field) { Field = field; }
		public IAggregator Create() => new FieldAggregator(Field, FieldAggregator.Kind.Average);
		public IAggregator Create(object state) => FieldAggregator.FromState(Field, FieldAggregator.Kind.Average, state);
		public override string ToString() => "Average of " + Field;
	}

	public class MinAggregatorFactory : IAggregatorFactory {
		public string Field { get; private set; }
		public MinAggregatorFactory(string field) { Field = field; }
		public IAggregator Create() => new FieldAggregator(Field, FieldAggregator.Kind.Min);
		public IAggregator Create(object state) => FieldAggregator.FromState(Field, FieldAggregator.Kind.Min, state);
		public override string ToString() => "Min of " + Field;
	}

	public class MaxAggregatorFactory : IAggregatorFactory {
		public string Field { get; private set; }
		public MaxAggregatorFactory(string field) { Field = field; }
		public IAggregator Create() => new FieldAggregator(Field, FieldAggregator.Kind.Max);
		public IAggregator Create(object state) => FieldAggregator.FromState(Field, FieldAggregator.Kind.Max, state);
		public override string ToString() => "Max of " + Field;
	}

	public class CountUniqueAggregatorFactory : IAggregatorFactory {
		public string Field { get; private set; }
		public CountUniqueAggregatorFactory(string field) { Field = field; }
		public IAggregator Create() => new ValuesAggregator(Field, true, true);
		public IAggregator Create(object state) => ValuesAggregator.FromState(Field, true, true, state);
		public override string ToString() => "Count Unique of " + Field;
	}

	public class ListUniqueAggregatorFactory : IAggregatorFactory {
		public string Field { get; private set; }
		public ListUniqueAggregatorFactory(string field) { Field = field; }
		public IAggregator Create() => new ValuesAggregator(Field, true, false);
		public IAggregator Create(object state) => ValuesAggregator.FromState(Field, true, false, state);
		public override string ToString() => "List Unique of " + Field;
	}

	public class ListAggregatorFactory : IAggregatorFactory {
		public string Field { get; private set; }
		public ListAggregatorFactory(string field) { Field = field; }
		public IAggregator Create() => new ValuesAggregator(Field, false, false);
		public IAggregator Create(object state) => ValuesAggregator.FromState(Field, false, false, state);
		public override string ToString() => "List of " + Field;
	}

	public class VarianceAggregatorFactory : IAggregatorFactory {
		public string Field { get; private set; }
		public VarianceAggregatorValueType ValueType { get; private set; }
		public VarianceAggregatorFactory(string field, VarianceAggregatorValueType valueType) { Field = field; ValueType = valueType; }
		public IAggregator Create() => new VarianceAggregator(Field, ValueType);
		public IAggregator Create(object state) {
			var s = (object[])state;
			return new VarianceAggregator(Field, ValueType) { count = Convert.ToUInt64(s[0]), mean = Convert.ToDouble(s[1]), m2 = Convert.ToDouble(s[2]) };
		}
		public override string ToString() => ValueType + " of " + Field;
	}

	public class QuantileAggregatorFactory : IAggregatorFactory {
		public string Field { get; private set; }
		public decimal Quantile { get; private set; }
		public QuantileAggregatorFactory(string field, decimal quantile) { Field = field; Quantile = quantile; }
		public IAggregator Create() => new QuantileAggregator(Field, Quantile);
		public IAggregator Create(object state) {
			var aggr = new QuantileAggregator(Field, Quantile);
			aggr.values.AddRange(((object[])state).Select(Convert.ToDecimal));
			return aggr;
		}
		public override string ToString() => "Quantile " + Quantile.ToString(CultureInfo.InvariantCulture) + " of " + Field;
	}

	public class ModeAggregatorFactory : IAggregatorFactory {
		public string Field { get; private set; }
		public bool Multimodal { get; private set; }
		public ModeAggregatorFactory(string field, bool multimodal) { Field = field; Multimodal = multimodal; }
		public IAggregator Create() => new ModeAggregator(Field, Multimodal);
		public IAggregator Create(object state) {
			var s = (object[])state;
			var aggr = new ModeAggregator(Field, Multimodal);
			var keys = (object[])s[0];
			var counts = (object[])s[1];
			for (int i = 0; i < keys.Length; i++)
				aggr.Add(keys[i], Convert.ToUInt64(counts[i]));
			return aggr;
		}
		public override string ToString() => "Mode of " + Field;
	}

	/// <summary>Several measures side by side; one aggregator per factory, in factory order.</summary>
	public class CompositeAggregatorFactory : IAggregatorFactory {
		public IAggregatorFactory[] Factories { get; private set; }
		public CompositeAggregatorFactory(params IAggregatorFactory[] factories) { Factories = factories; }
		public IAggregator Create() => new CompositeAggregator(Factories.Select(f => f.Create()).ToArray());
		/// <summary>The state holds one state per factory; a trailing group count, if any, is not needed.</summary>
		public IAggregator Create(object state) {
			var s = (object[])state;
			return new CompositeAggregator(Factories.Select((f, i) => f.Create(s[i])).ToArray());
		}
		public override string ToString() => string.Join(", ", Factories.Select(f => f.ToString()));
	}

	public class CompositeAggregator : IAggregator {
		public IAggregator[] Aggregators { get; private set; }
		public CompositeAggregator(IAggregator[] aggregators) { Aggregators = aggregators; }
		public void Push(object v, Func<object, string, object> getValue) {
			foreach (var aggr in Aggregators)
				aggr.Push(v, getValue);
		}
		public object Value => Aggregators.Select(a => a.Value).ToArray();
		public ulong Count => Aggregators.Length == 0 ? 0 : Aggregators.Max(a => a.Count);
		public void Merge(IAggregator aggr) {
			var other = (CompositeAggregator)aggr;
			for (int i = 0; i < Aggregators.Length; i++)
				Aggregators[i].Merge(other.Aggregators[i]);
		}
		/// <summary>Per-measure states followed by the count, as GroupedSourceReader composes them.</summary>
		public object GetState() => Aggregators.Select(a => a.GetState()).Append(Count).ToArray();
	}

	/// <summary>
	/// A measure worked out from other measures: the formula receives the argument aggregators
	/// (one per argument factory) and returns the value.
	/// </summary>
	public class FormulaAggregatorFactory : IAggregatorFactory {
		readonly string name;
		readonly Func<IAggregator[], object> formula;
		readonly IAggregatorFactory[] argFactories;
		public FormulaAggregatorFactory(string name, Func<IAggregator[], object> formula, IAggregatorFactory[] argFactories) {
			this.name = name;
			this.formula = formula;
			this.argFactories = argFactories;
		}
		public IAggregator Create() => new FormulaAggregator(this, argFactories.Select(f => f.Create()).ToArray());
		public IAggregator Create(object state) {
			var s = (object[])state;
			return new FormulaAggregator(this, argFactories.Select((f, i) => f.Create(s[i])).ToArray());
		}
		public override string ToString() => name;

		sealed class FormulaAggregator : IAggregator {
			readonly FormulaAggregatorFactory factory;
			readonly IAggregator[] args;
			internal FormulaAggregator(FormulaAggregatorFactory factory, IAggregator[] args) { this.factory = factory; this.args = args; }
			public void Push(object v, Func<object, string, object> getValue) {
				foreach (var a in args)
					a.Push(v, getValue);
			}
			public object Value => factory.formula(args);
			public ulong Count => args.Length == 0 ? 0 : args.Max(a => a.Count);
			public void Merge(IAggregator aggr) {
				var other = (FormulaAggregator)aggr;
				for (int i = 0; i < args.Length; i++)
					args[i].Merge(other.args[i]);
			}
			public object GetState() => args.Select(a => a.GetState()).ToArray();
		}
	}

	public static class AggregatorExtensions {
		/// <summary>Reads a single aggregator and a composite the same way.</summary>
		public static CompositeAggregator AsComposite(this IAggregator aggr) => aggr as CompositeAggregator ?? new CompositeAggregator(new[] { aggr });
	}

	/// <summary>Count, sum, average, min and max over one field; null and DBNull values are skipped.</summary>
	sealed class FieldAggregator : IAggregator {
		internal enum Kind { Count, Sum, Average, Min, Max }

		readonly string field;
		readonly Kind kind;
		ulong count;
		decimal sum;
		object extreme;

		internal FieldAggregator(string field, Kind kind) { this.field = field; this.kind = kind; }

		internal static FieldAggregator FromState(string field, Kind kind, object state) {
			var aggr = new FieldAggregator(field, kind);
			if (kind == Kind.Count) {
				aggr.count = Convert.ToUInt64(state);
				return aggr;
			}
			var s = (object[])state;
			aggr.count = Convert.ToUInt64(s[0]);
			if (kind == Kind.Min || kind == Kind.Max)
				aggr.extreme = s[1];
			else
				aggr.sum = s[1] == null ? 0 : Convert.ToDecimal(s[1], CultureInfo.InvariantCulture);
			return aggr;
		}

		internal static bool HasValue(object v) => v != null && !(v is DBNull);

		public void Push(object v, Func<object, string, object> getValue) {
			if (kind == Kind.Count && field == null) {
				count++;
				return;
			}
			var val = getValue(v, field);
			if (!HasValue(val))
				return;
			count++;
			if (kind == Kind.Sum || kind == Kind.Average)
				sum += Convert.ToDecimal(val, CultureInfo.InvariantCulture);
			else if (kind != Kind.Count)
				Keep(val);
		}

		void Keep(object val) {
			if (!HasValue(val))
				return;
			var c = extreme == null ? 0 : NaturalSortKeyComparer.Instance.Compare(val, extreme);
			if (extreme == null || (kind == Kind.Min ? c < 0 : c > 0))
				extreme = val;
		}

		public object Value {
			get {
				switch (kind) {
					case Kind.Count: return count;
					case Kind.Sum: return sum;
					case Kind.Average: return count > 0 ? sum / count : (object)null;
					default: return extreme;
				}
			}
		}

		public ulong Count => count;

		public void Merge(IAggregator aggr) {
			var other = (FieldAggregator)aggr;
			if (other.kind != kind)
				throw new ArgumentException("Cannot merge " + other.kind + " into " + kind);
			count += other.count;
			sum += other.sum;
			Keep(other.extreme);
		}

		public object GetState() {
			switch (kind) {
				case Kind.Count: return count;
				case Kind.Min:
				case Kind.Max: return new object[] { count, extreme };
				default: return new object[] { count, sum };
			}
		}
	}

	/// <summary>Collects a field's values: all of them (List) or the distinct ones (ListUnique, CountUnique).</summary>
	sealed class ValuesAggregator : IAggregator {
		readonly string field;
		readonly bool unique, countOnly;
		readonly List<object> values = new List<object>();
		readonly HashSet<object> seen = new HashSet<object>();
		ulong count;

		internal ValuesAggregator(string field, bool unique, bool countOnly) { this.field = field; this.unique = unique; this.countOnly = countOnly; }

		internal static ValuesAggregator FromState(string field, bool unique, bool countOnly, object state) {
			var aggr = new ValuesAggregator(field, unique, countOnly);
			var s = (object[])state;
			var list = unique ? (object[])s[1] ?? new object[0] : s;
			foreach (var v in list)
				aggr.Add(v);
			aggr.count = unique ? Convert.ToUInt64(s[0]) : (ulong)list.Length;
			return aggr;
		}

		void Add(object v) {
			if (!unique || seen.Add(v))
				values.Add(v);
		}

		public void Push(object v, Func<object, string, object> getValue) {
			var val = getValue(v, field);
			if (!FieldAggregator.HasValue(val))
				return;
			count++;
			Add(val);
		}

		public object Value => countOnly ? (object)values.Count : values.ToArray();
		public ulong Count => count;

		public void Merge(IAggregator aggr) {
			var other = (ValuesAggregator)aggr;
			count += other.count;
			foreach (var v in other.values)
				Add(v);
		}

		public object GetState() => unique ? new object[] { count, values.ToArray() } : values.ToArray();
	}

	/// <summary>Welford's running mean and sum of squared deviations; merges combine both parts.</summary>
	sealed class VarianceAggregator : IAggregator {
		readonly string field;
		readonly VarianceAggregatorValueType valueType;
		internal ulong count;
		internal double mean, m2;

		internal VarianceAggregator(string field, VarianceAggregatorValueType valueType) { this.field = field; this.valueType = valueType; }

		public void Push(object v, Func<object, string, object> getValue) {
			var val = getValue(v, field);
			if (!FieldAggregator.HasValue(val))
				return;
			var x = Convert.ToDouble(val, CultureInfo.InvariantCulture);
			count++;
			var delta = x - mean;
			mean += delta / count;
			m2 += delta * (x - mean);
		}

		public object Value {
			get {
				var sample = valueType == VarianceAggregatorValueType.SampleVariance || valueType == VarianceAggregatorValueType.SampleStdDev;
				var divisor = sample ? (double)count - 1 : count;
				if (divisor <= 0)
					return null;
				var variance = m2 / divisor;
				return valueType == VarianceAggregatorValueType.StdDev || valueType == VarianceAggregatorValueType.SampleStdDev ? Math.Sqrt(variance) : variance;
			}
		}

		public ulong Count => count;

		public void Merge(IAggregator aggr) {
			var other = (VarianceAggregator)aggr;
			if (other.count == 0)
				return;
			var n = count + other.count;
			var delta = other.mean - mean;
			m2 += other.m2 + delta * delta * count * other.count / n;
			mean += delta * other.count / n;
			count = n;
		}

		public object GetState() => new object[] { count, mean, m2 };
	}

	/// <summary>Keeps the numbers and interpolates between the two nearest ranks.</summary>
	sealed class QuantileAggregator : IAggregator {
		readonly string field;
		readonly decimal quantile;
		internal readonly List<decimal> values = new List<decimal>();

		internal QuantileAggregator(string field, decimal quantile) { this.field = field; this.quantile = quantile; }

		public void Push(object v, Func<object, string, object> getValue) {
			var val = getValue(v, field);
			if (FieldAggregator.HasValue(val))
				values.Add(Convert.ToDecimal(val, CultureInfo.InvariantCulture));
		}

		public object Value {
			get {
				if (values.Count == 0)
					return null;
				var sorted = values.OrderBy(v => v).ToArray();
				var pos = quantile * (sorted.Length - 1);
				var lo = (int)Math.Floor(pos);
				var hi = (int)Math.Ceiling(pos);
				return sorted[lo] + (sorted[hi] - sorted[lo]) * (pos - lo);
			}
		}

		public ulong Count => (ulong)values.Count;
		public void Merge(IAggregator aggr) => values.AddRange(((QuantileAggregator)aggr).values);
		public object GetState() => values.Cast<object>().ToArray();
	}

	/// <summary>The most frequent value; with multimodal every value sharing the top frequency, in first-seen order.</summary>
	sealed class ModeAggregator : IAggregator {
		readonly string field;
		readonly bool multimodal;
		readonly Dictionary<object, ulong> frequencies = new Dictionary<object, ulong>();
		readonly List<object> order = new List<object>();
		ulong count;

		internal ModeAggregator(string field, bool multimodal) { this.field = field; this.multimodal = multimodal; }

		internal void Add(object key, ulong times) {
			if (!frequencies.TryGetValue(key, out var f))
				order.Add(key);
			frequencies[key] = f + times;
			count += times;
		}

		public void Push(object v, Func<object, string, object> getValue) {
			var val = getValue(v, field);
			if (FieldAggregator.HasValue(val))
				Add(val, 1);
		}

		public object Value {
			get {
				if (order.Count == 0)
					return null;
				var top = frequencies.Values.Max();
				var modes = order.Where(k => frequencies[k] == top).ToArray();
				return multimodal ? modes : modes[0];
			}
		}

		public ulong Count => count;

		public void Merge(IAggregator aggr) {
			var other = (ModeAggregator)aggr;
			foreach (var k in other.order)
				Add(k, other.frequencies[k]);
		}

		public object GetState() => new object[] { order.ToArray(), order.Select(k => (object)frequencies[k]).ToArray() };
	}
}
