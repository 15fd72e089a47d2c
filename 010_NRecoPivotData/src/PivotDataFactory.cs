/*
 * Turns a PivotDataConfiguration into a PivotData and turns a PivotData back into a configuration,
 * using a registry of aggregator names. Each registration pairs a name and a factory type with one
 * delegate that builds the factory from parameters and another that extracts those parameters
 * back. Create looks entries up by name, and GetConfiguration looks them up by the factory's
 * runtime type. Built-in aggregators are registered in the constructor, and RegisterAggregator can
 * add more entries or replace existing ones afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NReco.PivotData {
	/// <summary>
	/// Helps to create inctances of PivotData object from config/serialized model (PivotDataConfiguration).
	/// </summary>
	public class PivotDataFactory {

		/// <summary>
		/// Links a configuration name to a factory type and two delegates: CreateFactory builds a
		/// factory from configuration parameters, and GetParams extracts those parameters back for
		/// saving.
		/// </summary>
		internal class AggregatorRegistration {
			public string Name;
			public Type AggregatorType;
			public Func<Type, object[], IAggregatorFactory> CreateFactory;
			public Func<IAggregatorFactory, object[]> GetParams;
		}

		/// <summary>
		/// Two lookups over the same registrations: by name for Create and by exact runtime type
		/// for GetConfiguration.
		/// </summary>
		IDictionary<string, AggregatorRegistration> name2Aggr;
		IDictionary<Type, AggregatorRegistration> type2Aggr;

		public PivotDataFactory() {
			name2Aggr = new Dictionary<string, AggregatorRegistration>();
			type2Aggr = new Dictionary<Type, AggregatorRegistration>();

			RegisterBuiltInAggregators();
		}

		/// <summary>
		/// Registering a name or type that already exists replaces the earlier entry in that
		/// dictionary; returns this so calls can be chained.
		/// </summary>
		public PivotDataFactory RegisterAggregator(string name, Type t, Func<Type, object[], IAggregatorFactory> create, Func<IAggregatorFactory, object[]> getParams) {
			var aggrContext = new AggregatorRegistration {
				Name = name,
				AggregatorType = t,
				CreateFactory = create,
				GetParams = getParams
			};
			name2Aggr[name] = aggrContext;
			type2Aggr[t] = aggrContext;
			return this;
		}

		/// <summary>
		/// Used by aggregators that need a field: the first parameter, converted to a string, must
		/// be non-blank, or an ArgumentException naming the factory type is thrown.
		/// </summary>
		static string FieldFromParams(Type factoryType, object[] p) {
			if (p == null || p.Length == 0 ||
				String.IsNullOrWhiteSpace(Convert.ToString(p[0])))
					throw new ArgumentException(factoryType.Name+" requires at least one parameter.");
			return Convert.ToString(p[0]);
		}

		/// <summary>
		/// Lenient counterpart used by Count: a missing or blank first parameter yields null,
		/// meaning a count without a field.
		/// </summary>
		static string ParamsFromField(object[] p) {
			if (p == null || p.Length == 0 ||
				String.IsNullOrWhiteSpace(Convert.ToString(p[0])))
					return null;
			return Convert.ToString(p[0]);
		}

		/// <summary>
		/// Registers the built-in names. Count saves its parameters as null when no field is set,
		/// which loads back as a count without a field; the other single-field aggregators save
		/// only their field.
		/// </summary>
		void RegisterBuiltInAggregators() {
			// Count
			RegisterAggregator("Count", typeof(CountAggregatorFactory),
				(factoryType,p) => new CountAggregatorFactory(ParamsFromField(p)),
				a => (a as CountAggregatorFactory)?.Field != null ? new object[] { ((CountAggregatorFactory)a).Field } : null
			);
			// Sum
			RegisterAggregator("Sum", typeof(SumAggregatorFactory),
				(factoryType,p) => new SumAggregatorFactory(FieldFromParams(factoryType,p)),
				a => new object[] { ((SumAggregatorFactory)a).Field }
			);
			// Min
			RegisterAggregator("Min", typeof(MinAggregatorFactory),
				(factoryType,p) => new MinAggregatorFactory(FieldFromParams(factoryType,p)),
				a => new object[] { ((MinAggregatorFactory)a).Field }
			);
			// Max
			RegisterAggregator("Max", typeof(MaxAggregatorFactory),
				(factoryType,p) => new MaxAggregatorFactory(FieldFromParams(factoryType,p)),
				a => new object[] { ((MaxAggregatorFactory)a).Field }
			);
			// Average
			RegisterAggregator("Average", typeof(AverageAggregatorFactory),
				(factoryType,p) => new AverageAggregatorFactory(FieldFromParams(factoryType,p)),
				a => new object[] { ((AverageAggregatorFactory)a).Field }
			);
			// CountUnique
			RegisterAggregator("CountUnique", typeof(CountUniqueAggregatorFactory),
				(factoryType,p) => new CountUniqueAggregatorFactory(FieldFromParams(factoryType,p)),
				a => new object[] { ((CountUniqueAggregatorFactory)a).Field }
			);
			// ListUnique
			RegisterAggregator("ListUnique", typeof(ListUniqueAggregatorFactory),
				(factoryType,p) => new ListUniqueAggregatorFactory(FieldFromParams(factoryType,p)),
				a => new object[] { ((ListUniqueAggregatorFactory)a).Field }
			);
			// List
			RegisterAggregator("List", typeof(ListAggregatorFactory),
				(factoryType,p) => new ListAggregatorFactory(FieldFromParams(factoryType,p)),
				a => new object[] { ((ListAggregatorFactory)a).Field }
			);
			// Variance
			RegisterAggregator("Variance", typeof(VarianceAggregatorFactory),
				(factoryType,p) => {
					// The optional second parameter is matched case-insensitively against the enum
					// names, and an unknown name makes Enum.Parse throw; without it, sample
					// variance is used.
					var avt = VarianceAggregatorValueType.SampleVariance;
					if (p!=null && p.Length>1 && p[1]!=null)
						avt = (VarianceAggregatorValueType)Enum.Parse(typeof(VarianceAggregatorValueType), p[1].ToString(), true);
					return new VarianceAggregatorFactory(FieldFromParams(factoryType,p), avt);
				},
				a => {
					var v = (VarianceAggregatorFactory)a;
					return new object[] { v.Field, v.ValueType.ToString() };
				}
			);
			// Quantile
			RegisterAggregator("Quantile", typeof(QuantileAggregatorFactory),
				(factoryType,p) => {
					// The second parameter is parsed with invariant culture. For example, "0.9"
					// gives 0.9, while "1.5" or text that does not parse falls back to 0.5.
					var quantile = 0.5M;
					if (p!=null && p.Length>=2)
						if (Decimal.TryParse(Convert.ToString(p[1], CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out quantile)) {
							if (quantile<0M||quantile>1.0M)
								quantile = 0.5M;
						} else {
							// A failed TryParse sets quantile to zero, so the default has to be
							// restored here.
							quantile = 0.5M;
						}

					return new QuantileAggregatorFactory(FieldFromParams(factoryType,p), quantile);
				},
				a => new object[] { ((QuantileAggregatorFactory)a).Field, ((QuantileAggregatorFactory)a).Quantile }
			);
			// Mode
			RegisterAggregator("Mode", typeof(ModeAggregatorFactory),
				(factoryType, p) => {
					// A second parameter that does not parse as a boolean leaves multimodal off.
					var isMultimodal = false;
					if (p != null && p.Length > 1 && p[1]!=null)
						Boolean.TryParse(Convert.ToString(p[1]), out isMultimodal);
					return new ModeAggregatorFactory(FieldFromParams(factoryType, p), isMultimodal);
				},
				a =>
				{
					var m = (ModeAggregatorFactory)a;
					return new object[] { m.Field, m.Multimodal };
				}
			);
		}

		/// <summary>
		/// Creates a PivotData object based on the given configuration.
		/// </summary>
		/// <param name="cfg">PivotData configuration</param>
		/// <returns>PivotData object</returns>
		public virtual PivotData Create(PivotDataConfiguration cfg) {
			// These checks run before any factory is built: a null configuration, no aggregators,
			// or null dimensions each throw.
			if (cfg==null)
				throw new ArgumentNullException("cfg", "PivotData configuration is null");
			if (cfg.Aggregators==null || cfg.Aggregators.Length<1)
				throw new ArgumentException("Invalid PivotData configuration: at least one aggregator should be defined");
			if (cfg.Dimensions==null)
				throw new ArgumentException("Invalid PivotData configuration: Dimensions are not defined");

			var aggrList = CreateAggregatorFatories(cfg.Aggregators);
			// A single aggregator factory is used directly, while two or more are wrapped in a
			// composite factory in configuration order.
			var aggregatorFactory = aggrList.Length > 1 ? (IAggregatorFactory)new CompositeAggregatorFactory(aggrList) : aggrList[0];
			return new PivotData(cfg.Dimensions, aggregatorFactory, cfg.LazyTotals);
		}

		IAggregatorFactory[] CreateAggregatorFatories(AggregatorFactoryConfiguration[] cfgList) {
			var aggrList = new IAggregatorFactory[cfgList.Length];
			for (var i = 0; i < cfgList.Length; i++) {
				var cfgAggr = cfgList[i];
				AggregatorRegistration aggrContext;
				// Names must match a registered name exactly, because the dictionary uses the
				// default case-sensitive string comparer.
				if (!name2Aggr.TryGetValue(cfgAggr.Name, out aggrContext))
					throw new ArgumentException(String.Format("Unknown aggregator name: {0}", cfgAggr.Name));
				var aggr = aggrContext.CreateFactory(aggrContext.AggregatorType, cfgAggr.Params);
				aggrList[i] = aggr;
			}
			return aggrList;
		}

		/// <summary>
		/// Reverse of CreateAggregatorFatories for one factory. The lookup uses the exact runtime
		/// type, so a subclass of a registered factory type is reported as unknown.
		/// </summary>
		AggregatorFactoryConfiguration CreateAggregatorConfig(IAggregatorFactory aggrFactory) {
			var aggrCfg = new AggregatorFactoryConfiguration();
			AggregatorRegistration aggrContext;
			if (!type2Aggr.TryGetValue(aggrFactory.GetType(), out aggrContext))
				throw new Exception(String.Format("Unknown aggregator type: {0}", aggrFactory.GetType()));
			aggrCfg.Name = aggrContext.Name;
			aggrCfg.Params = aggrContext.GetParams(aggrFactory);
			return aggrCfg;
		}

		/// <summary>
		/// Converts the given PivotData object to configuration.
		/// </summary>
		/// <param name="pvtData">PivotData object</param>
		/// <returns>PivotData configuration</returns>
		public virtual PivotDataConfiguration GetConfiguration(IPivotData pvtData) {
			var cfg = new PivotDataConfiguration();
			cfg.Dimensions = pvtData.Dimensions;
			// Only PivotData exposes LazyTotals; other implementations are recorded with the
			// default value, true.
			cfg.LazyTotals = pvtData is PivotData ? ((PivotData)pvtData).LazyTotals : true;

			var aggrList = new List<AggregatorFactoryConfiguration>();
			// A composite factory is flattened into one entry per inner factory, and Create wraps
			// them again when there are two or more.
			if (pvtData.AggregatorFactory is CompositeAggregatorFactory) {
				foreach (var aggrFac in ((CompositeAggregatorFactory)pvtData.AggregatorFactory).Factories)
					aggrList.Add(CreateAggregatorConfig(aggrFac));
			} else {
				aggrList.Add(CreateAggregatorConfig(pvtData.AggregatorFactory));
			}

			cfg.Aggregators = aggrList.ToArray();
			return cfg;
		}

	}
}
