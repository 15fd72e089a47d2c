/*
 * Serializable model of a pivot data setup: the dimension names, a list of named aggregator
 * definitions with their parameters, and a lazy-totals flag that defaults to true.
 */
using System;

namespace NReco.PivotData {
	[Serializable]
	public class PivotDataConfiguration {

		public string[] Dimensions { get; set; }
		public AggregatorFactoryConfiguration[] Aggregators { get; set; }
		public bool LazyTotals { get; set; }

		public PivotDataConfiguration() {
			LazyTotals = true;
		}

	}

	[Serializable]
	public class AggregatorFactoryConfiguration {

		public string Name { get; set; }
		public object[] Params { get; set; }

		public AggregatorFactoryConfiguration() {}

		public AggregatorFactoryConfiguration(string name, object[] aggrParams) {
			Name = name;
			Params = aggrParams;
		}

		/// <summary>
		/// Combines the name hash with each parameter's hash by XOR, so reordering the parameters
		/// does not change the hash; null and empty Params both hash to the name hash alone.
		/// </summary>
		public override int GetHashCode() {
			int hash = Name.GetHashCode();
			if (Params != null) {
				for (int i = 0; i < Params.Length; i++)
					hash ^= Params[i].GetHashCode();
			}
			return hash;
		}

		/// <summary>
		/// Compares parameters element by element with Equals. When this instance has null Params,
		/// the other may have null or a zero-length array. When this instance has Params, the other
		/// must also have a non-null array of the same length.
		/// </summary>
		public override bool Equals(object obj) {
			var o = obj as AggregatorFactoryConfiguration;
			if (o == null)
				return false;
			if (Name != o.Name)
				return false;
			if (Params != null) {
				if (o.Params == null)
					return false;
				if (Params.Length != o.Params.Length)
					return false;
				for (int i = 0; i < Params.Length; i++) {
					if (!Params[i].Equals(o.Params[i]))
						return false;
				}
			} else {
				if (o.Params != null &&
					o.Params.Length > 0)
						return false;
			}
			return true;
		}
	}
}
