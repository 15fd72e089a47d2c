/*
 * Renders an IPivotTable into an EPPlus worksheet as a styled grid: column key headers across the
 * top, measure headers when there are several aggregators, row key headers down the left, and
 * value cells where rows and columns meet, with optional totals, subtotals and a grand total.
 * Write calls WriteReportData. WriteReportData creates the named styles, fills a PivotLayout with
 * the resolved formatters, a cell writer and PivotNode levels for both axes, then recurses through
 * those levels with WriteColumnKeys and WriteRowKeys. Cell merges are queued in the layout and
 * applied only after all values are written and columns are auto-fitted, and borders come last.
 * With the Stream constructor, the first Write saves and disposes the package, so a later Write
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Style.XmlAccess;

using System.Drawing;

using PivotCore;

namespace NReco.PivotData.Output {
	/// <summary>
	/// PivotData writer that produces modern (OfficeOpenXml API) Excel output (using EPPlus library)
	/// </summary>
	public class PivotTableExcelWriter : PivotTableWriterBase {

		/// <summary>
		/// Optional converter called with (key, dimension name) for every row and column key
		/// header; when null, WriteReportData falls back to DefaultFormatKey, which writes the key
		/// unchanged.
		/// </summary>
		private Func<object, string, object> formatKey;
		public Func<object, string, object> FormatKey {
			get { return this.formatKey; }
			set { this.formatKey = value; }
		}

		/// <summary>
		/// Used only when there is more than one aggregator, to label each measure column; when
		/// null, the header is the factory's ToString().
		/// </summary>
		private Func<IAggregatorFactory, int, string> formatMeasureHeader;
		public Func<IAggregatorFactory, int, string> FormatMeasureHeader {
			get { return this.formatMeasureHeader; }
			set { this.formatMeasureHeader = value; }
		}

		/// <summary>
		/// Replaces aggr.Value only for aggregators with Count &gt; 0, since empty aggregators
		/// leave their cell blank; the int is the position inside a composite aggregator, and 0 for
		/// a plain one.
		/// </summary>
		private Func<IAggregator, int, object> formatValue;
		public Func<IAggregator, int, object> FormatValue {
			get { return this.formatValue; }
			set { this.formatValue = value; }
		}

		/// <summary>
		/// Produces the row dimension labels written above the row key columns; when null, the
		/// dimension name is used as is.
		/// </summary>
		private Func<string, string> formatDimensionLabel;
		public Func<string, string> FormatDimensionLabel {
			get { return this.formatDimensionLabel; }
			set { this.formatDimensionLabel = value; }
		}

		/// <summary>
		/// One-based top-left cell of the output, set to 1 by SetDefaults; the row label step
		/// compares the running row against StartCellRow to tell whether any header row was
		/// written.
		/// </summary>
		private int startCellRow;
		public int StartCellRow {
			get { return this.startCellRow; }
			set { this.startCellRow = value; }
		}

		private int startCellColumn;
		public int StartCellColumn {
			get { return this.startCellColumn; }
			set { this.startCellColumn = value; }
		}


		/// <summary>
		/// When true, row levels are built with collapsed fields set to SubtotalDimensions, or to
		/// every row dimension when that is null.
		/// </summary>
		private bool subtotalRows;
		public bool SubtotalRows {
			get { return this.subtotalRows; }
			set { this.subtotalRows = value; }
		}

		private bool subtotalColumns;
		public bool SubtotalColumns {
			get { return this.subtotalColumns; }
			set { this.subtotalColumns = value; }
		}

		private string[] subtotalDimensions;
		public string[] SubtotalDimensions {
			get { return this.subtotalDimensions; }
			set { this.subtotalDimensions = value; }
		}

		/// <summary>
		/// Passed to SetShowSubtotals for both the row and the column layout.
		/// </summary>
		private bool subtotalInsideGroup;
		public bool SubtotalInsideGroup {
			get { return this.subtotalInsideGroup; }
			set { this.subtotalInsideGroup = value; }
		}

		/// <summary>
		/// Composite format string appended to subtotal header text, with {0} receiving the leaf
		/// count. For example, key "North" with suffix " ({0})" and 3 leaves gives "North (3)".
		/// Only the Stream constructor sets it to " Total"; with the worksheet constructor it
		/// starts null, and subtotal headers then show the key alone.
		/// </summary>
		private string subtotalKeySuffix;
		public string SubtotalKeySuffix {
			get { return this.subtotalKeySuffix; }
			set { this.subtotalKeySuffix = value; }
		}

		/// <summary>
		/// The Columns flag flattens the column levels and writes one header per measure instead of
		/// one header merged across all measures; the Rows flag flattens the row levels. Defaults
		/// to No.
		/// </summary>
		private RepeatDimensionKeyType repeatKeysInGroups;
		public RepeatDimensionKeyType RepeatKeysInGroups
		{
			get { return this.repeatKeysInGroups; }
			set { this.repeatKeysInGroups = value; }
		}

		/// <summary>
		/// When the relevant flag is set, mergeSpan is 0 and CollapseSingleChild is not consulted.
		/// Column headers test the Rows flag and row headers test the Columns flag. Defaults to
		/// ColumnsAndRows.
		/// </summary>
		private RepeatDimensionKeyType repeatDuplicateKeysAcrossDimensions;
		public RepeatDimensionKeyType RepeatDuplicateKeysAcrossDimensions {
			get { return this.repeatDuplicateKeysAcrossDimensions; }
			set { this.repeatDuplicateKeysAcrossDimensions = value; }
		}
		
		/// <summary>
		/// outputStream and package are set only by the Stream constructor; with a caller-supplied
		/// worksheet both stay null and Write never saves anything.
		/// </summary>
		Stream outputStream; ExcelPackage package; ExcelWorksheet worksheet;

		/// <summary>
		/// Initializes a new instance of PivotTableExcelWriter to build output workbook in specified Stream.
		/// </summary>
		/// <param name="outputStream"></param>
		/// <param name="workSheetName">worksheet name (if not specified - 'Data')</param>
		public PivotTableExcelWriter(Stream outputStream, string workSheetName) {
			// Set before SetDefaults; the worksheet constructor leaves this suffix unset.
			SubtotalKeySuffix = " Total";
			this.outputStream = outputStream;
			this.package = new ExcelPackage();
			this.package.Compression = OfficeOpenXml.CompressionLevel.Default;
			// A null name becomes "Data"; this worksheet is the only one the new package contains.
			this.worksheet = this.package.Workbook.Worksheets.Add(workSheetName ?? "Data");
			SetDefaults();
		}

		/// <summary>
		/// Initializes a new instance of PivotTableExcelWriter to replace output to ExcelWorksheet.
		/// </summary>
		/// <param name="workSheet">write pivot table to this Excel worksheet</param>
		public PivotTableExcelWriter(ExcelWorksheet workSheet) {
			// The caller owns the workbook and is responsible for saving it.
			this.worksheet = workSheet;
			this.outputStream = null;
			SetDefaults();
		}

		private void SetDefaults()
		{
			StartCellRow = 1;
			StartCellColumn = 1;
			RepeatKeysInGroups = RepeatDimensionKeyType.No;
			RepeatDuplicateKeysAcrossDimensions = RepeatDimensionKeyType.ColumnsAndRows;
		}

		/// <summary>
		/// Renders PivotTable to the Excel output. If Excel Stream was passed while constructing workbook, this method saves workbook to the stream.
		/// </summary>
		/// <param name="pvtTbl"></param>
		public virtual void Write(IPivotTable pvtTbl) {
			// Fails after a Stream-backed Write, because that Write clears the worksheet.
			if (this.worksheet == null) throw new InvalidOperationException();
			this.WriteReportData(this.worksheet, pvtTbl);
			// Saving happens only after rendering finishes, so every value, merge and style is in
			// the saved package; disposing afterwards makes the writer single-use.
			if (this.outputStream!=null) { 
				// delay output Stream dump to the end of writing
				this.package.SaveAs(this.outputStream);
				this.worksheet = null;
				this.package.Dispose();
			}
		}

		/// Defaults


		/// <summary>
		/// Converts dimension key to a value which should be placed to the Excel cell. Default implementation returns key value.
		/// </summary>
		private object DefaultFormatKey(object key, string dimName) {
			return key;
		}


		/// <summary>
		/// Assigns the named style first and then calls the empty ApplyTotalsHeaderStyles hook, so
		/// overrides can add formatting on top of pvtTotalsColumn.
		/// </summary>
		protected virtual void ApplyColumnTotalsHeaderStyles(ExcelRange cell) {
			cell.StyleName = "pvtTotalsColumn";
			ApplyTotalsHeaderStyles(cell);
		}

		protected virtual void ApplyRowTotalsHeaderStyles(ExcelRange cell) {
			cell.StyleName = "pvtTotalsRow";
			ApplyTotalsHeaderStyles(cell);
		}

		/// <summary>
		/// Shared extension point for both totals header styles; it does nothing by default.
		/// </summary>
		protected virtual void ApplyTotalsHeaderStyles(ExcelRange cell) { 
		}

		/// <summary>
		/// Measure headers reuse the column header style unless a subclass overrides this.
		/// </summary>
		protected virtual void ApplyMeasureHeaderStyles(ExcelRange cell) {
			this.ApplyColumnHeaderStyles(cell);
		}

		protected virtual void ApplyColumnHeaderStyles(ExcelRange cell) {
			cell.StyleName = "pvtColumn";
		}

		protected virtual void ApplyRowHeaderStyles(ExcelRange cell) {
			cell.StyleName = "pvtRow";
		}

		/// <summary>
		/// Called for every row and column key header after its base style is set; it receives the
		/// raw key, not the formatted text.
		/// </summary>
		protected virtual void ApplyDimensionKeyStyles(ExcelRange cell, object dimKey, string dimName) {
		}

		/// <summary>
		/// Reuses an existing named style of the same name, so writing twice into one workbook does
		/// not try to create a duplicate style; the properties set in CreateStyles are reapplied
		/// either way.
		/// </summary>
		private ExcelNamedStyleXml GetOrCreateNamedStyle(ExcelWorksheet ws, string styleName) {
			return ws.Workbook.Styles.NamedStyles.Where(style => style.Name == styleName).FirstOrDefault() ?? 
				ws.Workbook.Styles.CreateNamedStyle(styleName);
		}

		/// <summary>
		/// Create default styles
		/// </summary>
		protected virtual void CreateStyles(ExcelWorksheet ws) {
			// The style names created here are referenced as plain strings elsewhere (StyleName
			// assignments and cellWriter arguments), so a rename must change both places. The
			// light gray is shared by every header fill.
			var bgColor = Color.FromArgb(245, 245, 245);
			var row = this.GetOrCreateNamedStyle(ws, "pvtRow");
			row.Style.Font.Bold = true;
			row.Style.VerticalAlignment = ExcelVerticalAlignment.Top;
			row.Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
			ApplyHeaderFill(row.Style, bgColor);

			var rowCol = this.GetOrCreateNamedStyle(ws, "pvtColumn");
			rowCol.Style.Font.Bold = true;
			rowCol.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
			ApplyHeaderFill(rowCol.Style, bgColor);

			var totalsRowCol = this.GetOrCreateNamedStyle(ws, "pvtTotalsColumn");
			totalsRowCol.Style.Font.Italic = true;
			totalsRowCol.Style.Font.Bold = true;
			totalsRowCol.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
			ApplyHeaderFill(totalsRowCol.Style, bgColor);

			var totalsRow = this.GetOrCreateNamedStyle(ws, "pvtTotalsRow");
			totalsRow.Style.Font.Italic = true;
			totalsRow.Style.Font.Bold = true;
			totalsRow.Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
			ApplyHeaderFill(totalsRow.Style, bgColor);

			var subTotalValue = this.GetOrCreateNamedStyle(ws, "pvtSubtotalValue");
			subTotalValue.Style.Font.Bold = true;

			// pvtValue gets no properties, but it must exist because data cells are assigned this
			// name.
			var value = this.GetOrCreateNamedStyle(ws, "pvtValue");

			var rowLabel = this.GetOrCreateNamedStyle(ws, "pvtRowLabel");
			rowLabel.Style.Font.Bold = true;
			rowLabel.Style.Font.Color.SetColor(Color.Gray);
		}

		/// <summary>
		/// Still invoked by the three-argument overload, so subclasses that override this signature
		/// keep working.
		/// </summary>
		[Obsolete("Use ApplyValueStyles(cell, aggr, aggrIndex) instead")]
		protected virtual void ApplyValueStyles(ExcelRange cell, int aggrIndex) {
		}

		protected virtual void ApplyValueStyles(ExcelRange cell, IAggregator aggr, int aggrIndex) {
			#pragma warning disable CS0618
			ApplyValueStyles(cell, aggrIndex);
			#pragma warning restore CS0618
			// Aggregators that implement IValueStyler style their own cell after the subclass
			// hooks have run.
			if (aggr is IValueStyler styler) {
				styler.ApplyStyle(cell);
			}
		}

		/// <summary>
		/// Draws four thin lines: under the column key block and under the last data row, both
		/// across the full table width, and to the right of the row key block and of the column key
		/// block, both down the full table height. With totals placed last, the last two lines
		/// separate the data from the totals.
		/// </summary>
		protected virtual void ApplyBorderStyles(ExcelWorksheet ws, BorderContext borderContext) {
			ws.Cells[borderContext.ColumnKeys.End.Row, borderContext.Table.Start.Column, borderContext.ColumnKeys.End.Row, borderContext.Table.End.Column].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			ws.Cells[borderContext.Table.Start.Row, borderContext.RowKeys.End.Column, borderContext.Table.End.Row, borderContext.RowKeys.End.Column].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			ws.Cells[borderContext.RowKeys.End.Row, borderContext.Table.Start.Column, borderContext.RowKeys.End.Row, borderContext.Table.End.Column].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			ws.Cells[borderContext.Table.Start.Row, borderContext.ColumnKeys.End.Column, borderContext.Table.End.Row, borderContext.ColumnKeys.End.Column].Style.Border.Right.Style = ExcelBorderStyle.Thin;
		}

		/// <summary>
		/// Filled in by WriteReportData before ApplyBorderStyles runs. The setters are internal, so
		/// overrides can read the ranges but not replace them.
		/// </summary>
		public struct BorderContext {
			public ExcelRange Table { readonly get; internal set; }
			public ExcelRange RowKeys { readonly get; internal set; }
			public ExcelRange ColumnKeys { readonly get; internal set; }
		}

		/// <summary>
		/// A null styleName keeps the cell's current style. When the aggregator has Count 0 the
		/// cell gets no value but is still styled.
		/// </summary>
		private void WriteAggregatorCell(ExcelWorksheet ws, int row, int col, IAggregator aggr, string styleName) {
			var cell = ws.Cells[row, col];
			if (styleName!=null) {
				cell.StyleName = styleName;
			}
			if (aggr.Count > 0) {
				cell.Value = FormatValue != null ? FormatValue(aggr, 0) : aggr.Value;
			}
			ApplyValueStyles(cell, aggr, 0);
		}

		/// <summary>
		/// Writes one cell per sub-aggregator in consecutive columns starting at col. It is
		/// selected only when the factory is a CompositeAggregatorFactory, which is what makes the
		/// cast valid.
		/// </summary>
		private void WriteCompositeAggregatorCell(ExcelWorksheet ws, int row, int col, IAggregator compositeAggr, string styleName) {
			var oc = (CompositeAggregator)compositeAggr;
			for (int i = 0; i < oc.Aggregators.Length; i++) {
				var cel = ws.Cells[row, col + i];
				if (styleName != null) {
					cel.StyleName = styleName;
				}
				var aggr = oc.Aggregators[i];
				if (aggr.Count > 0) {
					cel.Value = FormatValue != null ? FormatValue(aggr, i) : aggr.Value;
				}
				ApplyValueStyles(cel, aggr, i);
			}
		}

		/// <summary>
		/// Returns measure name for specified measure index.
		/// </summary>
		/// <param name="factory">measure</param>
		/// <param name="index">measure index</param>
		/// <returns>measure name</returns>
		private string DefaultFormatMeasureHeader(IAggregatorFactory factory, int index) {
			return factory.ToString();
		}


		private string DefaultFormatDimensionLabel(string dimName) {
			return dimName;
		}


		/// <summary>
		/// Recursive. Each node occupies Span × aggregatorCount columns, and children are written
		/// one row lower, starting at their parent's column. The offset advances even for redundant
		/// nodes, so siblings stay aligned. With 2 measures, a node with Span 3 covers 6 columns
		/// and the next sibling starts at offset 6.
		/// </summary>
		private void WriteColumnKeys(PivotLayout layout, int row, int column, IList<PivotNode> nodes)
		{
			var state = default(ColumnWriteState);
			state.layout = layout;
			state.row = row;
			state.column = column;
			state.writer = this;
			state.offset = 0;
			var repeatColKeys = (RepeatKeysInGroups & RepeatDimensionKeyType.Columns) == RepeatDimensionKeyType.Columns;
			var entry = default(EntryHolder);
			var header = default(HeaderCellState);
			foreach (var kv in nodes) {
				entry.entry = kv;
				var aggrCount = kv.Span * state.layout.aggregatorCount;
				if (kv.Span > 0 && !kv.IsRedundant) {
					// mergeSpan is the number of extra rows the header is merged downward.
					header.mergeSpan = (RepeatDuplicateKeysAcrossDimensions & RepeatDimensionKeyType.Rows) > 0 ? 0 : kv.CollapseSingleChild();
					if (kv.IsMerged) {
						// Merged (total or subtotal) nodes fill every remaining column level: with
						// 3 column dimensions, a depth-0 node merges 3 − 0 − 1 = 2 extra rows.
						header.mergeSpan = state.layout.Pivot.Columns.Length - kv.Depth - 1;
					}
					// DimKeys holds one value per dimension; the node's own value sits at its
					// depth.
					header.dimensionKey = ((object[])kv.Key.DimKeys)[kv.Depth];
					header.headerText = state.layout.keyFormatter(header.dimensionKey, state.layout.Pivot.Columns[kv.Depth]);
					// When repeating, one header is written per measure, each Span wide and
					// shifted by Span × i; Span 2 with 3 measures gives shifts 0, 2 and 4.
					// Otherwise a single header covers all aggrCount columns.
					if (repeatColKeys) {
						for (var i = 0; i < state.layout.aggregatorCount; i++) {
							this.WriteColumnKeyHeader(kv.Span, kv.Span * i, ref state, ref entry, ref header);
						}
					} else {
						this.WriteColumnKeyHeader(aggrCount, 0, ref state, ref entry, ref header);
					}
				}
				if (kv.Children != null) {
					this.WriteColumnKeys(state.layout, state.row + 1, state.column + state.offset, kv.Children);
				}
				state.offset += aggrCount;
			}
		}

		/// <summary>
		/// Row-axis mirror of WriteColumnKeys: each node occupies Span rows and children go one
		/// column to the right. Nodes without children are leaves and also write the value cells of
		/// their row against every flattened column node.
		/// </summary>
		private void WriteRowKeys(PivotLayout layout, int row, int column, IList<PivotNode> nodes, PivotNode[] columns)
		{
			int offset = 0;
			foreach (var kv in nodes) {
				var span = kv.Span;
				if (kv.Span > 0 && !kv.IsRedundant) {
					// mergeSpan is the number of extra columns the header is merged to the right.
					var mergeSpan = (RepeatDuplicateKeysAcrossDimensions & RepeatDimensionKeyType.Columns) > 0 ? 0 : kv.CollapseSingleChild();
					if (kv.IsMerged) {
						// Merged nodes extend across all remaining row key columns.
						mergeSpan = layout.Pivot.Rows.Length - kv.Depth - 1;
					}
					var el = ((object[])kv.Key.DimKeys)[kv.Depth];
					var cell = layout.worksheet.Cells[row + offset, column];
					var value = layout.keyFormatter(el, layout.Pivot.Rows[kv.Depth]);
					var styleFn = (Action<ExcelRange>)ApplyRowHeaderStyles;
					// For merged nodes that don't count as leaves, an empty key shows
					// TotalsRowHeaderText; otherwise the suffix is appended. Either way the totals
					// style is used.
					if (kv.IsMerged && !kv.CountsAsLeaf)
					{
						if (Key.IsEmpty(((object[])kv.Key.DimKeys)[kv.Depth])) 
						{
							value = TotalsRowHeaderText;
						}
						else if (SubtotalKeySuffix != null)
						{
							value = value + String.Format(SubtotalKeySuffix, kv.GetLeafCount());
						}
						styleFn = ApplyRowTotalsHeaderStyles;
					}
					cell.Value = value;
					styleFn(cell);
					ApplyDimensionKeyStyles(cell, el, layout.Pivot.Rows[kv.Depth]);
					// Merges are only queued here, together with the cell's style name, so the
					// whole merged range can receive the header style when WriteReportData applies
					// them.
					if (span > 1 || mergeSpan > 0) {
						var mergeRange = layout.worksheet.Cells[cell.Start.Row, cell.Start.Column, cell.Start.Row + span - 1, cell.Start.Column + mergeSpan];
						layout.mergeRanges.Add(new Tuple<ExcelRange, string>(mergeRange, cell.StyleName));
					}
				}

				if (kv.Children != null) {
					this.WriteRowKeys(layout, row + offset, column + 1, kv.Children, columns);
				}
				else {
					// Skips the remaining row key columns: with 3 row dimensions, a leaf at depth
					// 1 written in column c has values starting at c + 2.
					var valueColumn = column + (layout.Pivot.Rows.Length - kv.Depth);
					// The row total goes after all data columns, or at valueColumn with the data
					// shifted right by aggregatorCount when totals come first. Example with 4
					// column leaves, 2 measures and valueColumn 3: Last puts the total at 11;
					// First puts it at 3 and the data from column 5.
					if (TotalsColumn) {
						var totalsColumn = columns.Length * layout.aggregatorCount + valueColumn;
						if (TotalsColumnPosition == PivotTableTotalsPosition.First)
						{
							totalsColumn = valueColumn;
							valueColumn += layout.aggregatorCount;
						}
						layout.cellWriter(layout.worksheet, row + offset, totalsColumn, layout.Pivot.GetValue(kv.Key, null), "pvtSubtotalValue");
					}
					for (int i = 0; i < columns.Length; i++) {
						var rowNode = kv;
						var colNode = columns[i];
						// Column leaf i starts at i × aggregatorCount + valueColumn. Cells use the
						// subtotal style when either the row node or the column node is merged.
						layout.cellWriter(layout.worksheet, row + offset, i * layout.aggregatorCount + valueColumn, layout.Pivot.GetValue(rowNode.Key, colNode.Key), (rowNode.IsMerged || colNode.IsMerged) ? "pvtSubtotalValue" : "pvtValue");
					}
				}
				// A node with Span 0 adds nothing to the offset.
				offset += span;
			}
		}

		/// <summary>
		/// Per-render state shared by the recursive writers. The formatters are already resolved to
		/// non-null defaults, cellWriter is chosen by aggregator type, and mergeRanges collects the
		/// merges that are applied at the end.
		/// </summary>
		internal class PivotLayout 
		{

			internal IPivotTable Pivot;
			internal ExcelWorksheet worksheet;
			/// <summary>
			/// Index 0 holds the top level. columnSpan and rowSpan are the sums of the top-level
			/// spans: counts of leaf groups, before multiplying by aggregatorCount.
			/// </summary>
			internal List<PivotNode>[] columnEntries; internal int columnSpan;
			internal List<PivotNode>[] rowEntries; internal int rowSpan;
			internal List<Tuple<ExcelRange, string>> mergeRanges;
			internal int aggregatorCount;
			internal Func<IAggregatorFactory, int, string> measureHeaderFormatter;
			internal Func<string, string> dimensionLabelFormatter;
			internal Func<object, string, object> keyFormatter;
			internal Action<ExcelWorksheet, int, int, IAggregator, string> cellWriter;
		}

		/// <summary>
		/// Wraps the current node so it can be passed by ref with the other header state.
		/// </summary>
		struct EntryHolder { 
			internal PivotNode entry;
		}

		/// <summary>
		/// Main rendering function
		/// </summary>
		/// <param name="ws">Excel worksheet</param>
		protected virtual void WriteReportData(ExcelWorksheet ws, IPivotTable pvtTbl) {
			var sD = default(WriteContext);
			sD.worksheet = ws;
			sD.writer = this;
			this.CreateStyles(sD.worksheet);

			sD.layout = new PivotLayout();
			sD.layout.worksheet = sD.worksheet;
			sD.layout.Pivot = pvtTbl;
			// Number of value columns each column key takes; it drives every column offset below.
			sD.layout.aggregatorCount = GetAggregatorsCount(pvtTbl);
			sD.layout.measureHeaderFormatter = FormatMeasureHeader ?? this.DefaultFormatMeasureHeader;
			sD.layout.dimensionLabelFormatter = FormatDimensionLabel ?? this.DefaultFormatDimensionLabel;
			sD.layout.keyFormatter = FormatKey ?? this.DefaultFormatKey;
			sD.layout.mergeRanges = new List<Tuple<ExcelRange, string>>();

			// formatting
			sD.layout.cellWriter = WriteAggregatorCell;
			// For composite factories, each value position receives several adjacent cells.
			if (pvtTbl.PivotData.AggregatorFactory is CompositeAggregatorFactory)
				sD.layout.cellWriter = WriteCompositeAggregatorCell;


			var columnOptions = new PivotNode.LayoutOptions();
			columnOptions.SetFlat((RepeatKeysInGroups & RepeatDimensionKeyType.Columns) == RepeatDimensionKeyType.Columns);
			// Subtotal columns collapse SubtotalDimensions, or every column dimension when that is
			// null.
			columnOptions.SetCollapsedFields(SubtotalColumns ? (SubtotalDimensions ?? pvtTbl.Columns) : null);
			// Empty headers are merged only when totals are placed first.
			columnOptions.SetMergeEmptyHeaders(TotalsColumnPosition == PivotTableTotalsPosition.First);
			columnOptions.SetShowSubtotals(SubtotalInsideGroup);
			sD.layout.columnEntries = PivotNode.BuildLevels(pvtTbl.Columns, pvtTbl.ColumnKeys, columnOptions);

			// Zero when there are no column levels; the header, border and auto-fit code treat
			// that as the "no column keys" case.
			sD.layout.columnSpan = sD.layout.columnEntries.Length > 0 ? sD.layout.columnEntries[0].Sum(node => node.Span) : 0;


			var rowOptions = new PivotNode.LayoutOptions();
			rowOptions.SetFlat((RepeatKeysInGroups & RepeatDimensionKeyType.Rows) == RepeatDimensionKeyType.Rows);
			rowOptions.SetCollapsedFields(SubtotalRows ? (SubtotalDimensions ?? pvtTbl.Rows) : null);
			rowOptions.SetMergeEmptyHeaders(TotalsRowPosition == PivotTableTotalsPosition.First);
			rowOptions.SetShowSubtotals(SubtotalInsideGroup);
			sD.layout.rowEntries = PivotNode.BuildLevels(pvtTbl.Rows, pvtTbl.RowKeys, rowOptions);

			sD.layout.rowSpan = sD.layout.rowEntries.Length > 0 ? sD.layout.rowEntries[0].Sum(node => node.Span) : 0;

			// False only for a multi-measure pivot with no column dimensions; in that case no
			// "Total" column header is written and no extra header row is reserved.
			var singleColumnPivot = (sD.layout.aggregatorCount <= 1 || sD.layout.Pivot.Columns.Length != 0);

			var borderContext = default(BorderContext);

			// where we are going to write next time
			int row = StartCellRow, col = StartCellColumn;

			// total number of rows "occupied" by column keys
			int totalTableRows = pvtTbl.Rows.Length;
			// Despite its name, totalTableRows counts the columns to the left of the value area:
			// one per row dimension. With no row dimensions, one column is added to hold the
			// totals row header. When totals come first, aggregatorCount more columns are added
			// for the totals values. For example, 2 row dimensions, 3 measures and totals first
			// put the data 5 columns right of col.
			if (pvtTbl.Rows.Length==0) {
				if (TotalsRow || GrandTotal) totalTableRows++;
			}

			if (TotalsColumnPosition == PivotTableTotalsPosition.First) {
				if (TotalsColumn || GrandTotal) {
					totalTableRows += sD.layout.aggregatorCount;
				}
			}

			// 1 when the totals row sits on top, which pushes the data rows down by one.
			var totalsRowShift = (TotalsRowPosition == PivotTableTotalsPosition.First && (TotalsRow || GrandTotal)) ? 1 : 0;

			// rendering column keys
			if (sD.layout.columnEntries.Length>0) {
				
				// rendering all contents of columns
				this.WriteColumnKeys(sD.layout, row, col+totalTableRows, sD.layout.columnEntries[0]);
				// One header row per column dimension.
				row += pvtTbl.Columns.Length;

			} else if ((TotalsColumn || GrandTotal || pvtTbl.Rows.Length > 0) && singleColumnPivot) {
				// special case "grand total only" or "row keys only": we should create single column key "Total"
				row++;
			}

			// rendering Total column
			if ((TotalsColumn || GrandTotal) && singleColumnPivot) {
				// The totals header goes on the last header row. When totals come last, it sits
				// after all data columns. When they come first, it sits aggregatorCount columns
				// left of the data: with col 1 and totalTableRows 5, that is column 3.
				var cursor = default(TotalsCursor);
				cursor.row = row - 1;
				cursor.column = TotalsColumnPosition == PivotTableTotalsPosition.First ? col + totalTableRows : (col + totalTableRows + sD.layout.columnSpan * sD.layout.aggregatorCount);
				if (TotalsColumnPosition == PivotTableTotalsPosition.First) {
					cursor.column = cursor.column - sD.layout.aggregatorCount;
				}
				// if aggregator is composite, write empty headers
				if ((RepeatKeysInGroups & RepeatDimensionKeyType.Columns) == RepeatDimensionKeyType.Columns) {
					// Repeated keys give one unmerged "Total" per measure; otherwise one header is
					// merged across all measure columns.
					for (var i = 0; i < sD.layout.aggregatorCount; i++) {
						this.WriteTotalsColumnHeader(1, i, ref sD, ref cursor);
					}
				} else {
					this.WriteTotalsColumnHeader(sD.layout.aggregatorCount, 0, ref sD, ref cursor);
				}
			}

			{ // render measures (for composite aggregator)
				// Runs only with several aggregators, which is what the composite cast relies on.
				// columnCount includes one extra group for totals, and each group receives every
				// measure header. For example, columnSpan 2 with totals and 3 measures writes 9
				// headers. When totals come first, the start column moves left so that the totals
				// group is labelled too.
				if (sD.layout.aggregatorCount > 1) {
					var aggrFactories = ((CompositeAggregatorFactory)pvtTbl.PivotData.AggregatorFactory).Factories;
					var columnCount = sD.layout.columnSpan + ((TotalsColumn || GrandTotal) ? 1 : 0);
					// it is possible that there are no columns but there are rows
					var cCM = col + totalTableRows;
					// Shifting left by aggregatorCount matches the totals-first column placement
					// used above.
					if (TotalsColumnPosition == PivotTableTotalsPosition.First) {
						if (TotalsColumn || GrandTotal) { cCM -= sD.layout.aggregatorCount; }
					}

					for (int i = 0; i < columnCount; i++) {
						for (int j = 0; j < sD.layout.aggregatorCount; j++) {
							var cell = sD.worksheet.Cells[row, i * sD.layout.aggregatorCount + j + cCM];
							cell.Value = sD.layout.measureHeaderFormatter(aggrFactories[j], j);
							ApplyMeasureHeaderStyles(cell);
						}
					}
					row++;
				}
			}

			// render row key names if possible
			if (row > StartCellRow) {
				// Row dimension labels go on the last header row above the row key columns. They
				// are skipped when no header row was written, because row − 1 would then be above
				// the table.
				for (int i = 0; i < pvtTbl.Rows.Length; i++) {
					var cell = sD.worksheet.Cells[row - 1, col + i];
					cell.Value = sD.layout.dimensionLabelFormatter(pvtTbl.Rows[i]);
					cell.StyleName = "pvtRowLabel";
				}
			}



			// rendering row keys
			borderContext.ColumnKeys = (sD.layout.columnSpan > 0) ? sD.worksheet.Cells[StartCellRow, (col + totalTableRows), (row + totalsRowShift - 1), col + totalTableRows + sD.layout.columnSpan * sD.layout.aggregatorCount - 1] :
				// special case: no row key headers and 
				sD.worksheet.Cells[StartCellRow, (col + totalTableRows - 1), Math.Max(row - 1, StartCellRow), col + totalTableRows - 1];

			// Column leaves in left-to-right order. When there are no column dimensions the array
			// is empty, so only row totals and the grand total produce value cells.
			var columns = sD.layout.columnEntries.Length > 0 ? PivotNode.FlattenNodes(sD.layout.columnEntries[0]).ToArray() : new PivotNode[0];


			// rendering rows
			if (sD.layout.rowEntries.Length > 0) {

				// render row data
				this.WriteRowKeys(sD.layout, row + totalsRowShift, col, sD.layout.rowEntries[0], columns);

			}

			// rendering totals row header
			if (TotalsRow || GrandTotal)
			{
				// The totals row header goes in the last row key column, or in col when there are
				// no row dimensions. Its row is the first data row when totals come first, and the
				// row just after the data otherwise.
				var column = col;
				if (pvtTbl.Rows.Length > 0)
					column += pvtTbl.Rows.Length - 1;
				var cell = sD.worksheet.Cells[row + (TotalsRowPosition == PivotTableTotalsPosition.First ? 0 : sD.layout.rowSpan), column];
				cell.Value = TotalsRowHeaderText;
				ApplyRowTotalsHeaderStyles(cell);
			}
			// rendering totals row
			if (TotalsRow) {
				// Each column total, GetValue(null, column key), is written under its column leaf,
				// using the same column arithmetic as WriteRowKeys.
				var column = col + totalTableRows;
				var actualRow = (TotalsRowPosition == PivotTableTotalsPosition.First ? 0 : sD.layout.rowSpan) + row;
				for (int i = 0; i < columns.Length; i++)
					sD.layout.cellWriter(sD.worksheet, actualRow, i * sD.layout.aggregatorCount + column, pvtTbl.GetValue(null, columns[i].Key), "pvtSubtotalValue");
			}
			// Covers the data rows, including the row shifted down by a totals row on top, from
			// StartCellColumn to the last column before the value area. With no row entries it
			// falls back to the header row area.
			borderContext.RowKeys = (sD.layout.rowSpan > 0) ? sD.worksheet.Cells[row, StartCellColumn, (row + sD.layout.rowSpan + totalsRowShift - 1), col + totalTableRows - 1] :
				// special case: no row key headers and 
				sD.worksheet.Cells[row - 1, StartCellColumn, row + totalsRowShift - 1, Math.Max(col + totalTableRows - 1, StartCellColumn)];
			// rendering Grand Total
			if (GrandTotal) {
				// Sits where the totals column meets the totals row, using the same column formula
				// as the totals column header.
				var column = TotalsColumnPosition == PivotTableTotalsPosition.First ? col + totalTableRows - sD.layout.aggregatorCount : sD.layout.columnSpan * sD.layout.aggregatorCount + col + totalTableRows;
				var actualRow = (TotalsRowPosition == PivotTableTotalsPosition.First ? 0 : sD.layout.rowSpan) + row;
				sD.layout.cellWriter(sD.worksheet, actualRow, column, pvtTbl.GetValue(null, null as ValueKey), "pvtSubtotalValue");
			}

			// Extends the key ranges to the full table: one more row when the totals row is last,
			// and aggregatorCount more columns when the totals column is last.
			borderContext.Table = sD.worksheet.Cells[
				StartCellRow, 
				StartCellColumn, 
				borderContext.RowKeys.End.Row + ((TotalsRow || GrandTotal) && TotalsRowPosition == PivotTableTotalsPosition.Last ? 1 : 0), 
				borderContext.ColumnKeys.End.Column + ((TotalsColumn || GrandTotal) && TotalsColumnPosition == PivotTableTotalsPosition.Last ? 1 : 0) * sD.layout.aggregatorCount
			];

			// Row key columns are capped at width 50 and value columns at 25. When there are no
			// column keys, the second range starts just right of the row key columns.
			AutoFitColumns(sD.worksheet.Cells[borderContext.Table.Start.Row, borderContext.RowKeys.Start.Column, borderContext.Table.End.Row, borderContext.RowKeys.End.Column], 50);
			AutoFitColumns(sD.worksheet.Cells[borderContext.ColumnKeys.Start.Row,
				(sD.layout.columnSpan > 0) ? borderContext.ColumnKeys.Start.Column : borderContext.RowKeys.End.Column + 1,
				borderContext.ColumnKeys.End.Row, borderContext.Table.End.Column], 25);

			// cell merging
			foreach (var m in sD.layout.mergeRanges) {
				// Assigning the recorded style name to the whole merged range gives every covered
				// cell the header's fill and borders, not only the top-left cell.
				m.Item1.Merge = true;
				if (!String.IsNullOrEmpty(m.Item2)) {
					m.Item1.StyleName = m.Item2;
				}
			}

			// Runs after every StyleName assignment above, so the borders are applied on top of
			// the named styles.
			this.ApplyBorderStyles(sD.worksheet, borderContext);


			// When the check fails, a merged, centered, smaller-font notice row with a hyperlink
			// is added directly below the table range computed above.
			if (!License.LicenseChecker.IsValid())
			{
				sD.worksheet.Cells[borderContext.Table.End.Row + 1, borderContext.Table.Start.Column, borderContext.Table.End.Row + 1, borderContext.Table.End.Column].Merge = true;
				var notice = sD.worksheet.Cells[borderContext.Table.End.Row + 1, borderContext.Table.Start.Column];
				notice.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
				notice.Style.Font.Size = 10;
				notice.Hyperlink = new Uri(License.LicenseChecker.NoticeUrl);
				notice.Value = License.LicenseChecker.NoticeText;
			}
		}

		/// <summary>
		/// Performs column AutoFit, 
		/// changes Excel range to make sure that multi-line header labels will be 
		/// fitted nice (up to 'max' width)
		/// </summary>
		/// <param name="range"></param>
		/// <param name="max">max width</param>
		protected virtual void AutoFitColumns(ExcelRange range, int max) {
			// Only string values are measured, so numbers never widen a column. A column changes
			// only when its longest string is at least 10 characters, and the width is capped at
			// max: 37 characters with max 25 gives 25, while 8 characters leaves the width as it
			// is.
			for (int i = range.Start.Column; i<=range.End.Column; i++) {
				int maxLength = 0;
				for (int j = range.Start.Row; j <= range.End.Row; j++) {
					var v = range.Worksheet.Cells[j,i].Value as string;
					if (v != null && v.Length > maxLength) {
						maxLength = v.Length;
					}
				}
				if (maxLength >= 10) {
					range.Worksheet.Column(i).Width = Math.Min(maxLength, max);
				}
			}
		}

		/// <summary>
		/// Gives a header style a solid background and thin borders on all four sides.
		/// </summary>
		private static void ApplyHeaderFill(ExcelStyle style, Color fillColor) {
			style.Fill.PatternType = ExcelFillStyle.Solid;
			style.Fill.BackgroundColor.SetColor(fillColor);

			style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			style.Border.Left.Style = ExcelBorderStyle.Thin;
			style.Border.Right.Style = ExcelBorderStyle.Thin;
			style.Border.Top.Style = ExcelBorderStyle.Thin;
		}
		
		/// <summary>
		/// Bundles the worksheet, writer and layout so WriteTotalsColumnHeader can take them as one
		/// ref argument.
		/// </summary>
		struct WriteContext { 
			internal ExcelWorksheet worksheet;
			internal PivotTableExcelWriter writer;
			internal PivotLayout layout;
		}

		/// <summary>
		/// offset counts columns from column within one level. Each recursive WriteColumnKeys call
		/// builds its own state, so child levels restart at offset 0.
		/// </summary>
		struct ColumnWriteState {
			public PivotLayout layout;
			public int row, column, offset;
			public PivotTableExcelWriter writer;
		}

		/// <summary>
		/// headerText is the formatted key, dimensionKey is the raw key handed to
		/// ApplyDimensionKeyStyles, and mergeSpan is the number of extra rows to merge downward.
		/// </summary>
		struct HeaderCellState {
			public object headerText;
			public object dimensionKey;
			public int mergeSpan;
		}


		/// <summary>
		/// The merge covers span columns and mergeSpan + 1 rows: span 6 with mergeSpan 2 at C1
		/// queues C1:H3.
		/// </summary>
		private void WriteColumnKeyHeader(int span, int shift, ref ColumnWriteState state, ref EntryHolder entry, ref HeaderCellState header)
		{
			var cell = state.layout.worksheet.Cells[state.row, state.column + state.offset + shift];
			var styleFn = (Action<ExcelRange>)ApplyColumnHeaderStyles;
			var value = header.headerText;
			// Same rule as for row headers, but with TotalsColumnHeaderText and the column totals
			// style.
			if (entry.entry.IsMerged && !entry.entry.CountsAsLeaf)
			{
				if (Key.IsEmpty(((object[])entry.entry.Key.DimKeys)[entry.entry.Depth])) 
				{
					value = TotalsColumnHeaderText;
				}
				else if (SubtotalKeySuffix != null)
				{
					value = value + String.Format(SubtotalKeySuffix, entry.entry.GetLeafCount());
				}
				styleFn = ApplyColumnTotalsHeaderStyles;
			}
			cell.Value = value;
			styleFn(cell);
			ApplyDimensionKeyStyles(cell, header.dimensionKey, state.layout.Pivot.Columns[entry.entry.Depth]);
			if (span > 1 || header.mergeSpan > 0) {
				var mergeRange = state.layout.worksheet.Cells[cell.Start.Row, cell.Start.Column, cell.Start.Row + header.mergeSpan, cell.Start.Column + span - 1];
				state.layout.mergeRanges.Add(new Tuple<ExcelRange, string>(mergeRange, cell.StyleName));
			}
		}

		struct TotalsCursor { 
			public int row, column;
		}

		/// <summary>
		/// Only the unshifted call can have span &gt; 1, so starting the merge at cursor.column
		/// without the shift is consistent.
		/// </summary>
		private void WriteTotalsColumnHeader(int span, int shift, ref WriteContext context, ref TotalsCursor cursor) {
			var cell = context.worksheet.Cells[cursor.row, cursor.column + shift];
			cell.Value = TotalsColumnHeaderText;
			ApplyColumnTotalsHeaderStyles(cell);
			if (span > 1) {
				context.layout.mergeRanges.Add(new Tuple<ExcelRange, string>(context.worksheet.Cells[cursor.row, cursor.column, cursor.row, cursor.column + span - 1], cell.StyleName));
			}
		}

		/// <summary>
		/// Reads the number format before the named style replaces it, then reapplies it unless it
		/// is "General".
		/// </summary>
		internal static void ApplyStylePreservingFormat(ExcelRange range, string styleName) {
			var numFormat = range?.Style?.Numberformat?.Format;
			range.StyleName = styleName;
			if (numFormat != null && numFormat!="General") {
				range.Style.Numberformat.Format = numFormat;
			}
		}

		/// <summary>
		/// Aggregators implementing this style their own value cells when ApplyValueStyles runs.
		/// </summary>
		internal interface IValueStyler {
			void ApplyStyle(ExcelRange cell);
		}
		


	}
}
