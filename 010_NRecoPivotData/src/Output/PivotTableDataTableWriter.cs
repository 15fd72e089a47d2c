using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using System.Linq;
using PivotCore;

namespace NReco.PivotData.Output {
	/// <summary>
	/// Writes pivot table data to <see cref="System.Data.DataTable"/>.
	/// </summary>
	/// <example>
	/// <![CDATA[
	///   Query query = new Query(pvtData);
	///   query.Rows.By("Country");
	///   query.Columns.By("ItemType");
	///   var pvtTable = query.CalculatePivotTable();
	///   var datatableWriter = new PivotTableDataTableWriter();
	///   var dataTable = datatableWriter.Write( pvtTable );
	/// ]]>
	/// </example>
	public class PivotTableDataTableWriter: PivotTableWriterBase {
		/// <summary>
		/// Gets or sets the string that will be used to join dimension values and build a compound column name.
		/// </summary>
		/// <value>
		/// The column caption separator.
		/// </value>
		public String ColumnCaptionSeparator { get; set; }

		/// <summary>
		/// Gets or sets the pivot key format function. If null, default  will be used.
		/// </summary>
		/// <value>
		/// The format function, x - key value, y - dimension name.
		/// </value>
		public Func<Object, String, String> FormatColumnKey { get; set; }
		/// <summary>
		/// Gets or sets the value format function. If null, value itself will be used.
		/// </summary>
		/// <value>
		/// The formating function, x = aggregator factory.
		/// </value>
		public Func<IAggregatorFactory, string> FormatAggregatorName { get; set; }
		/// <summary>
		/// Gets or sets the value indicating whether totals should be joined with rows with same header.
		/// </summary>
		public bool SubtotalRows { get; set; } = false;
		/// <summary>
		/// Gets or sets the value indicating whether totals should be joined with columns with same header.
		/// </summary>
		public bool SubtotalColumns { get; set; } = false;

		string tableName;

		/// <summary>
		/// Initializes a new instance of the <see cref="PivotTableDataTableWriter"/> class.
		/// </summary>
		public PivotTableDataTableWriter(string tableName) {
			// Joins column key parts and measure names into compound captions, e.g. "2020 - Books
			// - Count".
			ColumnCaptionSeparator = " - ";
			this.tableName = tableName;
		}

		/// <summary>
		/// Writes pivot table as a <see cref="System.Data.DataTable"/>.
		/// </summary>
		/// <param name="pvtTbl">The pivot table.</param>
		/// <returns>
		/// DataTable with pivot values.
		/// </returns>
		public DataTable Write(IPivotTable pvtTbl) {
			var mtds = this.GetMeasureTypeAndFormatFuncs(pvtTbl);

			var rows = pvtTbl.RowKeys;
			// With subtotals on, adds partial row key combinations for all but the last dimension;
			// a single dimension has nothing to add.
			if (SubtotalRows && pvtTbl.Rows.Length>1) { 
				rows = PivotNode.ExpandKeyCombinations(rows, pvtTbl.Rows.Length-1).ToArray();
			}
			var cols = pvtTbl.ColumnKeys;
			if (SubtotalColumns && pvtTbl.Columns.Length>1) {
				cols = PivotNode.ExpandKeyCombinations(cols, pvtTbl.Columns.Length-1).ToArray();
			}
			var dataTable = this.CreateDataTable(pvtTbl, cols, mtds);

			Action<Object[],int,IAggregator> writeRowValuesFunc = WriteRowValues; 
			if (pvtTbl.PivotData.AggregatorFactory is CompositeAggregatorFactory)
				writeRowValuesFunc = WriteCompositeRowValues;

			// Value cells start after the row dimension columns, and after the totals columns when
			// those come first.
			var valuesRowStartIndex = pvtTbl.Rows.Length;
			var hasColumnTotalsFirst = TotalsColumnPosition==PivotTableTotalsPosition.First && (TotalsColumn || GrandTotal);
			if (hasColumnTotalsFirst)
				valuesRowStartIndex += mtds.Length;

			for (int i=0; i<rows.Length; i++) {
				var rowKey = rows[i];
				// Cells left unset stay null, which the DataTable stores as empty.
				var rowVals = new object[dataTable.Columns.Count];
				for (int j=0; j<((object[])rowKey.DimKeys).Length; j++) {
					var keyVal = ((object[])rowKey.DimKeys)[j];
					// Empty key parts become DBNull so typed dimension columns accept them.
					if (Key.IsEmpty(keyVal))
						keyVal = DBNull.Value;
					rowVals[j] = keyVal;
				}

				for (int j=0; j<cols.Length; j++)
					writeRowValuesFunc(rowVals, valuesRowStartIndex+j*mtds.Length, pvtTbl.GetValue(rowKey, cols[j]));
				if (TotalsColumn) 
					writeRowValuesFunc(rowVals, ((object[])rowKey.DimKeys).Length +(hasColumnTotalsFirst ? 0 : cols.Length * mtds.Length ), pvtTbl.GetValue(rowKey, null));
				dataTable.Rows.Add(rowVals);
			}

			if (TotalsRow || GrandTotal) {

				var totalsRow = new object[dataTable.Columns.Count];
				// The label goes into the first column only if that column holds strings;
				// otherwise the cell becomes DBNull to match the typed column.
				totalsRow[0] = TotalsRowHeaderText!=null && dataTable.Columns[0].DataType==typeof(String) ? (Object)TotalsRowHeaderText : DBNull.Value;

				for (int j=0; j<cols.Length; j++)
					writeRowValuesFunc(totalsRow, valuesRowStartIndex+j*mtds.Length, pvtTbl.GetValue(null, cols[j]));
				if (GrandTotal) 
					writeRowValuesFunc(totalsRow, pvtTbl.Rows.Length +(TotalsColumnPosition==PivotTableTotalsPosition.First ? 0 : cols.Length * mtds.Length), pvtTbl.GetValue(null, null));

				if ( TotalsRowPosition==PivotTableTotalsPosition.First ) {
					var newRow = dataTable.NewRow();
					newRow.ItemArray = totalsRow;
					// Inserting at index 0 places the totals row above the data rows that were
					// already added.
					dataTable.Rows.InsertAt(newRow, 0);
				} else {
					dataTable.Rows.Add( totalsRow );
				}
			}
			return dataTable;
		}

		void WriteRowValues(Object[] rowVals, int valIndex, IAggregator val) {
			rowVals[valIndex] = GetAggregatorValue(val, 0);
		}

		void WriteCompositeRowValues(Object[] rowVals, int startValIndex, IAggregator val) {
			var comp = (CompositeAggregator)val;
			for (int i = 0; i < comp.Aggregators.Length; i++) {
				rowVals[startValIndex + i] = this.GetAggregatorValue( comp.Aggregators[i], i );
			}
		}

		/// <summary>
		/// Gets the aggregator value for the DataTable cell.
		/// </summary>
		/// <param name="aggr">The aggregator.</param>
		/// <param name="aggrIdx">Aggregator index (if aggregator factory is CompositeAggregatorFactory).</param>
		/// <returns>Aggregator value or <see cref="DBNull.Value"/> if there is no value.</returns>
		protected virtual object GetAggregatorValue(IAggregator aggr, int aggrIdx) {
			var val = aggr.Value;
			// Aggregators that saw no values report DBNull, so the cell is empty instead of
			// showing a default such as zero.
			if (aggr.Count == 0 || val == null)
				return DBNull.Value;
			return val;
		}

		internal class AggregatorColumn {
			internal Type DataType;
			internal string AggregatorName;
		}

		string DefaultFormatKeyValue(Object key, String dimName) {
			return Key.IsEmpty(key) ? "total" : Convert.ToString(key,CultureInfo.InvariantCulture);
		}
		string DefaultFormatDimensionName(String dimName) {
			// Makes a column name from the caption, e.g. "Item Type-Code" becomes "itemtype_code";
			// the original text is kept as the caption.
			return dimName.Replace("-", "_").Replace(" ", string.Empty).ToLower();
		}
		string DefaultFormatColumnCaption(IPivotTable pvtData, ValueKey colKey) {
			var formatKey = new Func<Object,String,String>(DefaultFormatKeyValue);
			if (FormatColumnKey!=null)
				formatKey = FormatColumnKey;
			var captionParts = new string[ ((object[])colKey.DimKeys).Length ];
			for (int i=0; i<((object[])colKey.DimKeys).Length; i++) {
				captionParts[i] = formatKey(((object[])colKey.DimKeys)[i], pvtData.Columns[i]);
			}
			return string.Join(ColumnCaptionSeparator, captionParts);
		}

		string DefaultFormatAggregatorName(IAggregatorFactory factory) {
			return factory.ToString();
		}

		/// <summary>
		/// Gets the aggregator result data type.
		/// </summary>
		/// <param name="pvtData">The pivot table data.</param>
		/// <param name="aggrIdx">Aggregator index (if aggregator factory is CompositeAggregatorFactory).</param>
		/// <returns></returns>
		Type GetAggregatorValueType(IPivotData pvtData, int aggrIdx) {
			Type res = null;

			var isCompositeAggr = pvtData.AggregatorFactory is CompositeAggregatorFactory;
			
			// Scans aggregated values to find one type that can hold all of them; stops once the
			// type has widened to object.
			foreach (var aggr in pvtData) {
				if (isCompositeAggr && aggr.Value is CompositeAggregator comp) {
					if (UpdateResultValueType(comp.Aggregators[aggrIdx].Value, ref res))
						continue;
					break;
				}
				if (!UpdateResultValueType(aggr.Value.Value, ref res))
					break;
			}

			// Falls back to string when every value is null, for example with no data.
			return res ?? typeof(string);
		}

		AggregatorColumn[] GetMeasureTypeAndFormatFuncs(IPivotTable pvtTbl) {
			var formatAggrName = new Func<IAggregatorFactory, String>(DefaultFormatAggregatorName);
			if (FormatAggregatorName!=null)
				formatAggrName = FormatAggregatorName;

			List<AggregatorColumn> mtfs = new List<AggregatorColumn>();
			if (pvtTbl.PivotData.AggregatorFactory is CompositeAggregatorFactory) {
				var compFactory = (CompositeAggregatorFactory)pvtTbl.PivotData.AggregatorFactory;
				for (int i=0; i<compFactory.Factories.Length; i++) {
					var aggrFactory = compFactory.Factories[i];
					mtfs.Add( new AggregatorColumn() { 
						AggregatorName = formatAggrName(aggrFactory),
						DataType = GetAggregatorValueType(pvtTbl.PivotData, i)
					});
				}
			} else { 
				// The created aggregator is discarded; this line only calls Create on the factory.
				pvtTbl.PivotData.AggregatorFactory.Create();
				mtfs.Add( new AggregatorColumn() { 
					AggregatorName = formatAggrName(pvtTbl.PivotData.AggregatorFactory), 
					DataType = GetAggregatorValueType(pvtTbl.PivotData, 0)
				});
			}

			return mtfs.ToArray();
		}

		DataTable CreateDataTable(IPivotTable pvtData, ValueKey[] cols, AggregatorColumn[] mtds) {
			var dataTable = new DataTable( this.tableName );

			Action<string,Type> addColumnFunc = (columnName, columnType) => {
				var sqlColName = DefaultFormatDimensionName(columnName);
				// A name that is already taken gets the current column count appended, since the
				// simplification above can make two captions map to the same name.
				if (dataTable.Columns.Contains( sqlColName ))
					sqlColName += dataTable.Columns.Count.ToString();
				dataTable.Columns.Add( sqlColName, columnType ).Caption = columnName;
			};
			// add columns for rows dimensions
			for (int i=0; i<pvtData.Rows.Length; i++) {
				var rowDimDataType = this.GetDimensionColumnType(pvtData.RowKeys, i);
				var rowColName = pvtData.Rows[i];
				// trial mode limitation
				if (!License.LicenseChecker.IsLicensed())
					rowColName = rowColName + " [TRIAL]";
				addColumnFunc(rowColName, rowDimDataType );
			}
			Action addAggregatorColumnsFunc = () => {
				for (int i = 0; i < mtds.Length; i++) {
					var valColumnName = mtds.Length == 1 ? TotalsColumnHeaderText : TotalsColumnHeaderText + ColumnCaptionSeparator + mtds[i].AggregatorName;
					addColumnFunc(valColumnName, mtds[i].DataType);
				}
			};
			// add totals columns before column dimensions
			if (TotalsColumnPosition == PivotTableTotalsPosition.First) {
				if (TotalsColumn || GrandTotal) {
					addAggregatorColumnsFunc();
				}
			}
			// add columns for column dimensions
			for (int i=0; i<cols.Length; i++) {
				var colCaption = this.DefaultFormatColumnCaption(pvtData, cols[i]);
				for (int valIdx=0; valIdx<mtds.Length; valIdx++) {
					var valCaption = mtds.Length == 1 ? colCaption : colCaption + ColumnCaptionSeparator + mtds[valIdx].AggregatorName;
					addColumnFunc(valCaption, mtds[valIdx].DataType);
				}
			}
			if (TotalsColumnPosition == PivotTableTotalsPosition.Last) {
				if (TotalsColumn || GrandTotal) {
					addAggregatorColumnsFunc();
				}
			}
			return dataTable;
		}

		Type GetDimensionColumnType(ValueKey[] keys, int dimIdx) {
			// The column type is derived from the keys at this dimension index across all row
			// keys.
			return PivotDataHelper.GetDimensionType( System.Linq.Enumerable.Select(keys, x => ((object[])x.DimKeys)[dimIdx]) );
		}

		/// <summary>
		/// Returns false only when the types cannot be unified and the result has widened to
		/// object, which lets the caller stop scanning. Nulls and DBNull leave the type unchanged.
		/// </summary>
		Boolean UpdateResultValueType(object val, ref Type curResType) {
			if (val==null || val == DBNull.Value) 
				return true;
			var valType = val.GetType();
			if (curResType==null) {
				curResType = valType;
			} else
			if (curResType!=valType) {
				// A value of a subtype keeps the current base type; if the current type is a
				// subtype of the value's type, the base type is taken instead.
				if (curResType.IsAssignableFrom(valType)) 
					return true;
				if (valType.IsAssignableFrom(curResType))
					curResType = valType;
				else { 
					curResType = typeof(object);
					return false;
				}
			}
			return true;
		}
	}


}
