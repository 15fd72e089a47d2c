using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using NReco.PivotData;

namespace NReco.PivotData.Output {
	/// <summary>
	/// Writes IPivotData to a dataset in star schema.
	/// </summary>
	public class DataSetStarSchemaWriter {

		/// <summary>
		/// Gets or sets table name for IPivotData cube facts.
		/// </summary>
		/// <value>
		/// Cube facts table name. By default it equals to <c>"facts"</c>.
		/// </value>
		public string FactsTableName { get; set; }

		/// <summary>
		/// Gets or sets the function which defines dimension table name (from dimension name).
		/// </summary>
		/// <value>
		/// A <c>System.Func&lt;string, string&gt;</c> which defines how to convert dimension name to table name. Facts table column that references dimension key
		/// is named as dimension table suffixed with <c>"_id"</c>.
		/// </value>
		public Func<string, string> ResolveDimTableName { get; set; }

		/// <summary>
		/// Gets or sets the function which defines fact table aggregator column name (by given aggregator index).
		/// </summary>
		/// <value>
		/// A <c>System.Func&lt;int, string&gt;</c> which defines fact table aggregator column name by given aggregator index. By default it return <c>"valueN"</c>.
		/// </value>
		public Func<int, string> ResolveAggregatorFieldName { get; set; }

		/// <summary>
		/// Gets or sets the function which defines how to identify dimension type from all dimension unique values.
		/// </summary>
		/// <value>
		/// A <c>System.Func&lt;string, object[], Type&gt;</c> which defines mechanism to resolve a dimension table type by dimension key name and its values.
		/// It is not set by default; dimension type is taken from the first non-null dimension value.
		/// </value>
		public Func<string, object[], Type> ResolveDimType { get; set; }

		/// <summary>
		/// Each written cube adds its tables and relations to this dataset.
		/// </summary>
		DataSet ds;

		/// <summary>
		/// Initializes a new instance of the <see cref="DataSetStarSchemaWriter"/> class.
		/// </summary>
		/// <param name="ds">The dataset.</param>
		public DataSetStarSchemaWriter(DataSet ds) {
			this.ds = ds;
			FactsTableName = "facts";
			ResolveDimTableName = (string name) => name.Replace(" ", "_");
			ResolveAggregatorFieldName = (int aggrIndex) => String.Format("value{0}", aggrIndex);
		}

		/// <summary>
		/// Column types are taken from the first cell's values, so a first cell holding null throws
		/// here.
		/// </summary>
		void AddDataTableFactsColumns(IPivotData pivotResult, DataTable dt)
		{
			if (pivotResult.AggregatorFactory is CompositeAggregatorFactory)
			{
				var factories = ((CompositeAggregatorFactory)pivotResult.AggregatorFactory).Factories;
				var aggrs = ((CompositeAggregator)pivotResult.First().Value).Aggregators;
				for (int i = 0; i < factories.Length; i++) {
					Type valType = aggrs[i].Value.GetType();
					dt.Columns.Add(ResolveAggregatorFieldName(i), valType).Caption = factories[i].ToString();
				}
			} else {
				Type valType = pivotResult.Select(el => el.Value.Value.GetType()).First();
				dt.Columns.Add(ResolveAggregatorFieldName(0), valType).Caption = pivotResult.AggregatorFactory.ToString();
			}
		}

		/// <summary>
		/// Null and DBNull values are skipped; when no other value is left the column type falls
		/// back to string.
		/// </summary>
		Type DefaultDimTypeResolver (IEnumerable<object> uniqueValues) {
			var valType = uniqueValues.Where(v=> v!=null && !DBNull.Value.Equals(v) ).Select(v => v.GetType()).FirstOrDefault();
			if (valType==null)
				return typeof(string);
			return valType;
		}

		public MappingResult Write(IPivotData pvtData) {
			// An empty cube is rejected because the measure column types come from the first cell.
			if (pvtData.Count == 0)
				throw new ArgumentException("Specified IPivotData instance is empty");
			// gather unique dimension keys
			var dimKeys = BuildDimensionKeysDict(pvtData);
			MappingResult mapping = new MappingResult();
			mapping.DimensionTables = new DataTable[pvtData.Dimensions.Length];
			// prepare DataTable for facts
			DataTable factsTable = new DataTable(FactsTableName);
			mapping.FactsTable = factsTable;
			ds.Tables.Add(factsTable);

			Dictionary<int, Type> dimFieldTypes = new Dictionary<int, Type>();

			// create dimension value tables
			for (int i = 0; i < pvtData.Dimensions.Length; i++) {
				var dimName = pvtData.Dimensions[i];
				var dimTableName = ResolveDimTableName(dimName);
				var dimFieldName = String.Format("{0}_id", dimTableName);
				// Every dimension adds one int column, so facts columns 0..N-1 are dimension ids
				// and the measure columns begin at index N.
				var dimFactField = factsTable.Columns.Add(dimFieldName, typeof(int) );
				var dimFieldType = ResolveDimType != null ? ResolveDimType(dimName, dimKeys[i].Keys.ToArray()) : this.DefaultDimTypeResolver(dimKeys[i].Keys);
				dimFieldTypes[i] = dimFieldType;
				var dimTable = CreateDimensionTable(dimName, dimTableName, dimFieldType);
				mapping.DimensionTables[i] = dimTable;
				ds.Tables.Add(dimTable);
				// Rows are added before the relation is created, so each dimension table is
				// already filled when the key columns are linked.
				AddDimensionTableRows(dimTable, dimFieldType, dimKeys[i]);
				// add relation
				ds.Relations.Add(String.Format("{0}_FK", dimFieldName), dimTable.PrimaryKey[0], dimFactField, false);
			}

			// Measure columns are added after every dimension column, which is why the measure
			// index below is dimsCount.
			this.AddDataTableFactsColumns(pvtData, factsTable);

			// add facts table data
			var factsColCount = factsTable.Columns.Count;
			var dimsCount = pvtData.Dimensions.Length;
			Action<object[], int, IAggregator> addAggrVal = AddFactAggregatorValue;
			mapping.FactsTableMeasureColumns = new DataColumn[] { factsTable.Columns[dimsCount] };
			if (pvtData.AggregatorFactory is CompositeAggregatorFactory)
			{
				var aggrFields = ((CompositeAggregatorFactory)pvtData.AggregatorFactory).Factories.Length;
				addAggrVal = AddFactAggregatorValues;
				mapping.FactsTableMeasureColumns = new DataColumn[aggrFields];
				for (var i=0; i<aggrFields; i++) {
					mapping.FactsTableMeasureColumns[i] = factsTable.Columns[dimsCount + i];
				}
			}
			foreach (var cell in pvtData)
			{
				var row = new object[factsColCount];
				for (int i = 0; i < dimsCount; i++)
				{
					// Stores the surrogate id of this cell's dimension value, not the value
					// itself.
					row[i] = dimKeys[i][cell.Key[i]];
				}
				addAggrVal(row, dimsCount, cell.Value);
				factsTable.Rows.Add(row);
			}
			return mapping;
		}

		void AddFactAggregatorValue(object[] row, int aggrFieldIndex, IAggregator value)
		{
			row[aggrFieldIndex] = value.Value;
		}

		/// <summary>
		/// Aggregator i of a composite aggregator goes to column aggrFieldIndex + i, which matches
		/// the order in which the factories' columns were added.
		/// </summary>
		void AddFactAggregatorValues(object[] row, int aggrFieldIndex, IAggregator value)
		{
			var aggrs = ((CompositeAggregator)value).Aggregators;
			for (int i = 0; i < aggrs.Length; i++) {
				row[aggrFieldIndex + i] = aggrs[i].Value;
			}
		}

		DataTable CreateDimensionTable(string dimName, string tableName, Type dimValueType) {
			var dimTable = new DataTable(tableName);
			var dimIdField = dimTable.Columns.Add("id", typeof(int));
			dimTable.PrimaryKey = new DataColumn[] { dimIdField };
			dimTable.Columns.Add("key", dimValueType).Caption = dimName;
			return dimTable;
		}

		void AddDimensionTableRows(DataTable dimTable, Type dimValueType, IDictionary<object, int> uniqDimVals) {
			foreach (var dv in uniqDimVals) {
				object[] row = new object[] { dv.Value, dv.Key };
				dimTable.Rows.Add(row);
			}
		}

		/// <summary>
		/// Gives each distinct value of a dimension a 1-based id in order of first appearance; for
		/// example, keys A, B, A become ids 1, 2, 1.
		/// </summary>
		Dictionary<object, int>[] BuildDimensionKeysDict(IPivotData pivotData) {
			var dims = pivotData.Dimensions;
			var result = new Dictionary<object, int>[dims.Length];
			for (int i = 0; i < dims.Length; i++)
				result[i] = new Dictionary<object, int>();
			foreach (var row in pivotData)
			{
				for (int i = 0; i < result.Length; i++)
				{
					var key = row.Key[i];
					if (!result[i].ContainsKey(key))
						result[i][key] = result[i].Count + 1;
				}
			}
			return result;
		}

		/// <summary>
		/// Represents the result of writing cube in star schema.
		/// </summary>
		public class MappingResult {

			public DataTable FactsTable { get; internal set;}

			public DataColumn[] FactsTableMeasureColumns { get; internal set; }

			public DataTable[] DimensionTables { get; internal set; }
		}
	}
}
