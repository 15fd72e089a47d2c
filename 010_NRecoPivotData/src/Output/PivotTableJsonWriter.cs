/*
 * Writes an IPivotTable as one JSON object with these properties: Columns, Rows, ColumnKeys,
 * RowKeys, an optional Values matrix, optional GrandTotal, ColumnTotals and RowTotals, and
 * MeasureLabels. The public Func properties override how labels, keys and values are formatted,
 * and a null hook falls back to a built-in default. Write wraps the TextWriter in a
 * JsonTextWriter, and the private write method chooses single or composite value output once
 * before walking rows by columns.
 */
using System;
using System.IO;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using PivotCore;

namespace NReco.PivotData.Output
{
	/// <summary>
	/// Writes PivotTable as JSON.
	/// </summary>
	public class PivotTableJsonWriter
	{
        /// <summary>
        /// Format measure header (can include aggregator details, such as measure name or function)
        /// </summary>
        public Func<IAggregatorFactory, int, string> FormatMeasureHeader { get; set; }

        /// <summary>
        /// Format dimension header (i.e. the name of the dimension) - suitable for human
        /// </summary>
        public Func<string, string> FormatDimensionLabel { get; set; }

        /// <summary>
        /// Format dimension key - suitable for machine format
        /// </summary>
        public Func<object, string, object> FormatKey { get; set; }

        /// <summary>
        /// Format aggregator value (i.e. the number or result of AggregatorFactory)
        /// </summary>
        public Func<IAggregator, int, object> FormatValue { get; set; }

		/// <summary>
		/// Caller-supplied output, wrapped by a new JsonTextWriter on each Write call.
		/// </summary>
		private TextWriter writer;
		
		/// <summary>
		/// Whether or not pivot table "grand-totals" should be included in output (default: true)
		/// </summary>
		public bool IncludeTotals { get; set; }

        /// <summary>
        /// Whether or not pivot table values should be included in output (default: true)
        /// </summary>
        public bool IncludeValues { get; set; }

        /// <summary>
        /// Write all row subtotals keys (dimension tuples)
        /// </summary>
        public bool SubtotalRows { get; set; }

        /// <summary>
        /// Write all column subtotals keys (dimension tuples)
        /// </summary>
        public bool SubtotalColumns { get; set; }

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="writer">text writer instance</param>
        public PivotTableJsonWriter(TextWriter writer)
		{
			this.writer = writer;
			// By default, cell values and totals are written and subtotal key expansion is off.
			this.IncludeValues = true;
			this.IncludeTotals = true;
            this.SubtotalColumns  = false;
            this.SubtotalRows = false;
		}

        /// <summary>
        /// Default measure label, used when FormatMeasureHeader is null: the factory's ToString,
        /// with the index ignored.
        /// </summary>
        string formatMeasureHeader(IAggregatorFactory factory, int index)
        {
            return factory.ToString();
        }

        /// <summary>
        /// Default dimension label, used when FormatDimensionLabel is null: the field name
        /// unchanged.
        /// </summary>
        string formatDimHeader(string fieldName)
        {
            return fieldName;
        }

        /// <summary>
        /// Write PivotTableResult as JSON
        /// </summary>
        /// <param name="pvtTbl">pivot table instance</param>
		public void Write(IPivotTable pvtTbl)
		{
			// The JsonTextWriter is disposed as soon as the object is written.
			using (JsonTextWriter w = new JsonTextWriter(writer))
			{
				write(pvtTbl, w);
			}
		}

		private void write(JsonTextWriter w, object[] arr)
		{
			w.WriteStartArray();
			for (int i=0; i<arr.Length; i++)
			{
				w.WriteValue(arr[i]);
			}
			w.WriteEndArray();
		}

		/// <summary>
		/// The order of checks matters: ILicensed keys become strings and empty keys (Key.IsEmpty)
		/// become JSON null before FormatKey is consulted, so the hook never sees either kind.
		/// </summary>
		private object formatDimKey(object key, string dimField)
		{
			if (key is ILicensed)
				return key.ToString();
			if (Key.IsEmpty(key))
				return null;
			return FormatKey != null ? FormatKey(key, dimField) : key;
		}

		/// <summary>
		/// Writes an array of arrays with one inner array per ValueKey, where dims[j] names the
		/// dimension for the j-th key part, so dims needs at least as many entries as each DimKeys.
		/// </summary>
		private void write(JsonTextWriter w, ValueKey[] arr, string[] dims)
		{
			w.WriteStartArray();
			for (int i=0; i<arr.Length; i++)
			{
				ValueKey k = arr[i];
				w.WriteStartArray();
				for (int j=0; j<k.DimKeys.Length; j++)
				{
					w.WriteValue(formatDimKey(k.DimKeys[j], dims[j]));
				}
				w.WriteEndArray();
			}
			w.WriteEndArray();
		}
		
		/// <summary>
		/// A single measure is written as one scalar at measure index 0.
		/// </summary>
		private void writeSingleAggregatorValue(JsonTextWriter w, IAggregator aggr)
		{
			w.WriteValue(formatValue(aggr, 0));
		}

        /// <summary>
        /// A composite measure is written as an inner array with one entry per sub-aggregator, in
        /// factory order; for example, a count and a sum give [5, 120.5].
        /// </summary>
        private void writeCompositeAggregatorValue(JsonTextWriter w, IAggregator aggr)
        {
            var composite = (CompositeAggregator)aggr;
            w.WriteStartArray();
            for (int i = 0; i < composite.Aggregators.Length; i++)
                w.WriteValue(formatValue(composite.Aggregators[i], i));
            w.WriteEndArray();
        }

		/// <summary>
		/// Without a hook, an aggregator with Count 0 or a DBNull value gives null; when
		/// FormatValue is set, its result is returned instead, so the hook must handle empty
		/// aggregators itself.
		/// </summary>
		private object formatValue(IAggregator aggr, int index)
		{
			object val = aggr.Value;
            if (aggr.Count == 0 || DBNull.Value.Equals(val))
		    {
                val = null;
            }
            return FormatValue != null ? FormatValue(aggr, index) : val;
		}
		
		private void write(IPivotTable pivotTable, JsonTextWriter w)
		{

            // Chosen once from the factory type, so every cell and total in the table has the same
            // JSON shape.
            Action<JsonTextWriter, IAggregator> writeAggregatorValue = this.writeSingleAggregatorValue;
            if (pivotTable.PivotData.AggregatorFactory is CompositeAggregatorFactory) {
                writeAggregatorValue = this.writeCompositeAggregatorValue;
            }

            Func <IAggregatorFactory, int, string> formatMeasureHeader = FormatMeasureHeader ?? this.formatMeasureHeader;
            Func <string, string> formatDimHeader = FormatDimensionLabel ?? this.formatDimHeader;

            w.WriteStartObject();

			w.WritePropertyName("Columns");
			write(w, pivotTable.Columns != null ? pivotTable.Columns.Select( f => formatDimHeader(f) ).ToArray() : null);
			
			w.WritePropertyName("Rows");
			write(w, pivotTable.Rows != null ? pivotTable.Rows.Select(f => formatDimHeader(f)).ToArray() : null);

            // With more than one column dimension, subtotal keys from
            // PivotNode.ExpandKeyCombinations replace ColumnKeys, and this expanded array also
            // drives the Values and ColumnTotals loops, so the indexes stay aligned.
            ValueKey[] columnKeys = pivotTable.ColumnKeys;
            if (SubtotalColumns && pivotTable.Columns.Length > 1) {
                columnKeys = PivotNode.ExpandKeyCombinations(columnKeys, pivotTable.Columns.Length - 1).ToArray();
            }
            w.WritePropertyName("ColumnKeys");
            write(w, columnKeys, pivotTable.Columns);

            // Rows are expanded the same way, and rowKeys sets the outer size of Values and
            // RowTotals.
            ValueKey[] rowKeys = pivotTable.RowKeys;
            if (SubtotalRows && pivotTable.Rows.Length > 1) {
                rowKeys = PivotNode.ExpandKeyCombinations(rowKeys, pivotTable.Rows.Length - 1).ToArray();
            }
            w.WritePropertyName("RowKeys");
			write(w, rowKeys, pivotTable.Rows);
			
			if (IncludeValues)
			{
				w.WritePropertyName("Values");
				w.WriteStartArray();
				// Builds a rowKeys.Length by columnKeys.Length matrix; for example, 2 row keys and
				// 3 column keys give 2 arrays of 3 cells.
				for (int i=0; i<rowKeys.Length; i++)
				{
					w.WriteStartArray();
					for (int j=0; j<columnKeys.Length; j++)
					{
						writeAggregatorValue(w, pivotTable.GetValue(rowKeys[i], columnKeys[j] )  );
					}
					w.WriteEndArray();
				}
				w.WriteEndArray();
			}
			
			if (IncludeTotals)
			{
				w.WritePropertyName("GrandTotal");
                // A null key on both sides gives the grand total, and a null on one side gives the
                // total along the other axis.
                writeAggregatorValue(w, pivotTable.GetValue(null, null) );
	
				w.WritePropertyName("ColumnTotals");
				w.WriteStartArray();
				for (int i=0; i<columnKeys.Length; i++)
				{
                    writeAggregatorValue(w, pivotTable.GetValue(null, columnKeys[i]) );
				}
				w.WriteEndArray();
				
				w.WritePropertyName("RowTotals");
				w.WriteStartArray();
				for (int i=0; i<rowKeys.Length; i++)
				{
                    writeAggregatorValue(w, pivotTable.GetValue(rowKeys[i], null));
				}
				w.WriteEndArray();
			}

		    w.WritePropertyName("MeasureLabels");
		    w.WriteStartArray();
		    // One label per sub-factory for a composite measure, otherwise a single label, with
		    // indexes matching the value order of writeCompositeAggregatorValue.
		    var measureFactories = pivotTable.PivotData.AggregatorFactory is CompositeAggregatorFactory ? 
		        ((CompositeAggregatorFactory)pivotTable.PivotData.AggregatorFactory).Factories : 
                new []{ pivotTable.PivotData.AggregatorFactory };
            for (int i = 0; i < measureFactories.Length; i++)
                w.WriteValue(formatMeasureHeader(measureFactories[i], i));
            w.WriteEndArray();

            // When the license check fails, a PivotDataVersion property reading "TRIAL" plus the
            // version is added as the last property.
            if (!License.LicenseChecker.IsValid())
            {
                w.WritePropertyName("PivotDataVersion");
                w.WriteValue(String.Format("TRIAL {0}", License.LicenseChecker.Version ));
            }

            w.WriteEndObject();
		}
		
	}
}
