using System;
using System.IO;
using System.Linq;
using PivotCore;

namespace NReco.PivotData.Output {
	/// <summary>
	/// Writes pivot table data to CSV format.
	/// </summary>
	/// <example>
	/// <![CDATA[
	///   Query query = new Query(pvtData);
	///   query.Rows.By("Country");
	///   query.Columns.By("ItemType");
	///   var pvtTable = query.CalculatePivotTable();
	///   var csvWriter = new PivotTableCsvWriter( writer );
	///   csvWriter.Write( pvtTable );
	/// ]]>
	/// </example>
	public class PivotTableCsvWriter : PivotTableWriterBase {

		/// <summary>
		/// Gets or sets the pivot key format function. If null, default  will be used.
		/// </summary>
		/// <value>
		/// The format function, x - key, y - dimension.
		/// </value>
		public Func<object, string, string> FormatKey { get; set; }
		/// <summary>
		/// Gets or sets the calculated aggregation value format function
		/// </summary>
		/// <value>
		/// The format function, x - aggregator, y - measure index (for composite aggretators).
		/// </value>
		public Func<IAggregator, int, String> FormatValue { get; set; }
		/// <summary>
		/// Gets or sets the aggregation measure header format function
		/// </summary>
		/// <value>
		/// The format function, x - aggregator factory, y - measure index (for composite aggretators).
		/// </value>
		public Func<IAggregatorFactory, int, String> FormatMeasureHeader { get; set; }
		/// <summary>
		/// Gets or sets the dimension label format function
		/// </summary>
		/// <value>
		/// The format function
		/// </value>
		public Func<String, String> FormatDimensionLabel { get; set; }

		/// <summary>
		/// Gets or sets the CSV delimiter.
		/// </summary>
		/// <value>
		/// The default csv delimiter is ','.
		/// </value>
		public String CsvDelimiter { get; set; }
		/// <summary>
		/// Gets or sets if cell value should be quoted only if trim changes the value.
		/// </summary>
		/// <value>
		///  If value is false cell value will be quoted only if it contains csv delimiter, newline or quote character; if value is true cell value is quoted even if there is no delimiters in it but trim totally changes the content (e.g. there are lead or trail spaces).
		/// </value>
		public Boolean CsvQuoteIfTrimPossible { get; set; } = true;
		/// <summary>
		/// Gets or sets if row header column should be rendered.
		/// </summary>
		/// <value>
		///  If value is true row header column is rendered, otherwise CSV will not contain row header column.
		/// </value>
		public Boolean RenderRowHeaderColumn { get; set; }

		System.IO.TextWriter output;

		/// <summary>
		/// Initializes a new instance of the <see cref="PivotTableCsvWriter"/> class.
		/// </summary>
		/// <param name="writer">The stream to write output.</param>
		public PivotTableCsvWriter(TextWriter writer) {
			output = writer;
			TotalsColumn = true;
			TotalsRow = true;
			RenderRowHeaderColumn = true;
		}

		/// <summary>
		/// Writes a pivot table data.
		/// </summary>
		/// <param name="pvtTbl">The pivot table.</param>
		virtual public void Write(IPivotTable pvtTbl) {
			// Falls back to a comma when no delimiter is set, so a null CsvDelimiter never reaches
			// the row writer.
			var csvWriter = new CsvRowWriter(output, CsvDelimiter ?? ",");
			csvWriter.QuoteIfTrimPossible = CsvQuoteIfTrimPossible;
			WriteDataTable(csvWriter, pvtTbl);
		}

		void WriteObject(CsvRowWriter cw, object cellVal) {
			// Array cell values keep only their first element; an empty array becomes an empty
			// cell.
			if (cellVal is object[] arr)
				cellVal = arr.Length>0 ? arr[0] : null;
			// Converts with the invariant culture so numbers and dates do not change with the
			// machine's regional settings.
			var strVal = cellVal != null ? Convert.ChangeType( cellVal, typeof(string), System.Globalization.CultureInfo.InvariantCulture ) as string : string.Empty;
			cw.WriteValue( strVal );
		}

		void WriteHeader(CsvRowWriter cw, string aggCaption, int aggCnt, IPivotTable pvtTbl) {
			if (aggCnt>1) {
				// More than one measure is only expected with a composite factory; any other
				// factory would make this cast throw.
				var aggrFactory = ((CompositeAggregatorFactory)pvtTbl.PivotData.AggregatorFactory);
				for (int i = 0; i<aggCnt; i++) {
					var aggrName = FormatMeasureHeader!=null ? FormatMeasureHeader( aggrFactory.Factories[i], i ) : aggrFactory.Factories[i].ToString();
					// Each measure gets its own column, captioned as "caption - measure", e.g.
					// "Total - Sum of Price".
					var cellVal = string.Format("{0} - {1}", aggCaption, aggrName);
					cw.WriteValue(cellVal);
				}
			} else {
				cw.WriteValue(aggCaption);
			}
		}

		void WriteAggregator(CsvRowWriter cw, IAggregator val) {
			WriteObject(cw, FormatValue!=null ? FormatValue( val, 0 ) : val.Value );
		}

		void WriteCompositeAggregator(CsvRowWriter cw, IAggregator val) {
			var comp = (CompositeAggregator)val;
			for (int i = 0; i < comp.Aggregators.Length; i++) {
				object aggVal = FormatValue!=null ? FormatValue( comp.Aggregators[i], i ) : comp.Aggregators[i].Value;
				WriteObject( cw, aggVal );
			}
		}

		void WriteEmptyCells(CsvRowWriter cw, int cnt) {
			for (int i=0; i<cnt; i++)
				WriteObject(cw, null);
		}

		string DefaultFormatKey(object key, String fieldName) {
			return Key.IsEmpty(key) ? String.Empty : Convert.ToString(key);
		}

		string DefaultFormatDimLabel(string label) {
			return label;
		}

		void WriteDataTable(CsvRowWriter cw, IPivotTable pvtTbl)
		{
			Func<object,string,string> formatKey = FormatKey ?? DefaultFormatKey;
			Func<string,string> formatDimLabel = FormatDimensionLabel ?? DefaultFormatDimLabel;
			// Every header and empty-cell run writes this many cells, so all rows stay aligned
			// with the header row.
			var aggCnt = GetAggregatorsCount(pvtTbl);
			Action<CsvRowWriter, IAggregator> writeDataFunc = WriteAggregator;
			// Composite aggregators write one cell per measure; plain ones write a single cell.
			if (pvtTbl.PivotData.AggregatorFactory is CompositeAggregatorFactory)
				writeDataFunc = WriteCompositeAggregator;
			// row dim names
			if (RenderRowHeaderColumn) {
				if (pvtTbl.Rows.Length>0) {
					for (int i=0; i<pvtTbl.Rows.Length; i++)
						cw.WriteValue( formatDimLabel(pvtTbl.Rows[i]) );
				} else {
					// With no row dimensions, the single row header column is labelled with the
					// totals column caption.
					cw.WriteValue( TotalsColumnHeaderText );
				}
			}
			// prepare column headers
			if (TotalsColumnPosition == PivotTableTotalsPosition.First) {
				// The totals column exists when either per-row totals or the grand total is shown,
				// because the grand total sits in that column.
				if (TotalsColumn || GrandTotal) {
					// write totals column first
					WriteHeader(cw, TotalsColumnHeaderText, aggCnt, pvtTbl);
				}
			}
			for (int i=0; i<pvtTbl.ColumnKeys.Length; i++) {
				var headerText = String.Empty;
				for (int d=0; d<pvtTbl.Columns.Length; d++) {
					// Empty key parts are skipped, so a header is built only from the non-empty
					// parts, joined by single spaces.
					var keyVal = formatKey( ((object[])pvtTbl.ColumnKeys[i].DimKeys)[d], pvtTbl.Columns[d] );
					if (!string.IsNullOrEmpty( keyVal )) {
						if (headerText.Length > 0)
							headerText += " ";
						headerText += keyVal;
					}
				}
				WriteHeader(cw, headerText, aggCnt, pvtTbl);
			}
			if (TotalsColumnPosition == PivotTableTotalsPosition.Last) {
				if (TotalsColumn || GrandTotal) {
					// write columns last
					WriteHeader(cw, TotalsColumnHeaderText, aggCnt, pvtTbl);
				}
			}

			cw.EndLine();
			// A lambda lets the totals row be written either before or after the data rows.
			Action writeTotalRow = () => {
				if (RenderRowHeaderColumn) {
					// write empty cells for dimension labels (not first)
					for (int d=0; d<pvtTbl.Rows.Length-1; d++)
						cw.WriteValue("");
					
					// row totals label
					cw.WriteValue(this.TotalsRowHeaderText);
				}

				// row totals before columns
				if (TotalsColumnPosition == PivotTableTotalsPosition.First) {
					WriteGrandTotal();
				}

				// write row totals for table columns
				for (int i = 0; i < pvtTbl.ColumnKeys.Length; i++) {
					// When only the grand total is requested, the column cells stay empty so the
					// grand total keeps its column position.
					if (TotalsRow) {
						// row total
						writeDataFunc( cw, pvtTbl.GetValue(null, pvtTbl.ColumnKeys[i]) );
					} else {
						// write empty
						WriteEmptyCells(cw, aggCnt);
					}
				}

				// row totals after columns
				if (TotalsColumnPosition == PivotTableTotalsPosition.Last) {
					WriteGrandTotal();
				}

				cw.EndLine();
			};
			if (TotalsRowPosition == PivotTableTotalsPosition.First) {
				if (TotalsRow || GrandTotal)
					writeTotalRow();
			}
			// data rows
			for (int i=0; i<pvtTbl.RowKeys.Length; i++) {
				if (RenderRowHeaderColumn) {
					// key cells
					var rowKeyVal = pvtTbl.RowKeys[i];
					// Writes one key cell per row dimension, matching the dimension label cells in
					// the header.
					for (int rd=0; rd < ((object[])rowKeyVal.DimKeys).Length; rd++)
						cw.WriteValue( formatKey( ((object[])rowKeyVal.DimKeys)[rd], pvtTbl.Rows[rd] ) );
				}
				// write row totals for table rows
				if (TotalsColumnPosition == PivotTableTotalsPosition.First) {
					WriteColumnValues(i);
				}
				// data cells
				for (int j=0; j<pvtTbl.ColumnKeys.Length; j++) {
					var row = pvtTbl.RowKeys[i];
					var col = pvtTbl.ColumnKeys[j];
					writeDataFunc(cw, pvtTbl.GetValue(row, col) );
				}
				if (TotalsColumnPosition == PivotTableTotalsPosition.Last) {
					WriteColumnValues(i);
				}

				cw.EndLine();
			}
			
			if ( TotalsRowPosition == PivotTableTotalsPosition.Last ) {
				if ( TotalsRow || GrandTotal)
					writeTotalRow();
			}

			// Writes one row's cells in the totals column: the row total, or empty cells when only
			// the grand total keeps that column.
			void WriteColumnValues(int rowIdx) {
				if (TotalsColumn) {
					writeDataFunc( cw, pvtTbl.GetValue(pvtTbl.RowKeys[rowIdx], null) ); // total over columns
				} else
				if (GrandTotal) {
					WriteEmptyCells(cw, aggCnt); // empty
				}	
			}

			// Writes the totals row cell in the totals column: the grand total, or empty cells
			// when only row totals keep that column.
			void WriteGrandTotal() {
				if (GrandTotal) {
					writeDataFunc( cw, pvtTbl.GetValue(null, null) ); // grand total
				} else
				if (TotalsColumn) {
					WriteEmptyCells(cw, aggCnt); // empty
				}	
			}
		}
	}
}
