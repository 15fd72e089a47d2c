// Stands in for the table writers' common part and the HTML writer of the NReco.PivotData library
// (no registry serves it): PivotTableWriterBase (totals settings that part 010's CSV, DataTable and
// Excel writers read), the totals/repeat enums and PivotTableHtmlWriter as part 004 and the
// HTML-aware keys and aggregators of part 010 use it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;

namespace NReco.PivotData.Output {

	public enum PivotTableTotalsPosition { First, Last }

	[Flags]
	public enum RepeatDimensionKeyType { No = 0, Rows = 1, Columns = 2, ColumnsAndRows = Rows | Columns }

	/// <summary>Totals settings shared by the table writers; every total is on and placed last by default.</summary>
	public abstract class PivotTableWriterBase {
		public bool TotalsRow { get; set; } = true;
		public bool TotalsColumn { get; set; } = true;
		public bool GrandTotal { get; set; } = true;
		public PivotTableTotalsPosition TotalsRowPosition { get; set; } = PivotTableTotalsPosition.Last;
		public PivotTableTotalsPosition TotalsColumnPosition { get; set; } = PivotTableTotalsPosition.Last;
		public string TotalsRowHeaderText { get; set; } = "Totals";
		public string TotalsColumnHeaderText { get; set; } = "Totals";

		/// <summary>Number of measures: the composite's factories, otherwise one.</summary>
		protected int GetAggregatorsCount(IPivotTable pvtTbl) =>
			pvtTbl.PivotData.AggregatorFactory is CompositeAggregatorFactory composite ? composite.Factories.Length : 1;
	}

	/// <summary>
	/// Writes a pivot table as an HTML table (class "pvtTable"): one header row per column
	/// dimension (and one for measure names when there are several), one row per row key, with
	/// optional subtotal rows and the totals row and column. Keys and aggregators that implement
	/// <see cref="IHtmlValueFormatter"/> or <see cref="IStatValueSource"/> give their own text and attributes.
	/// </summary>
	public class PivotTableHtmlWriter : PivotTableWriterBase {

		public interface IHtmlValueFormatter {
			string GetHtmlText();
			IEnumerable<KeyValuePair<string, string>> GetHtmlAttributes();
		}

		public interface IStatValueSource {
			string GetValue();
			IEnumerable<KeyValuePair<string, string>> GetAttributesSource();
		}

		readonly TextWriter output;

		/// <summary>Adds a subtotal row after each group of the row dimensions but the last.</summary>
		public bool SubtotalRows { get; set; }

		/// <summary>Cell text for an aggregator and its measure index; by default the value, blank when nothing was aggregated.</summary>
		public Func<IAggregator, int, string> FormatValue { get; set; }

		public PivotTableHtmlWriter(TextWriter output) { this.output = output; }

		public void Write(IPivotTable pvtTbl) {
			var measures = GetAggregatorsCount(pvtTbl);
			var rowHeaderSpan = Math.Max(pvtTbl.Rows.Length, 1);
			var totalsFirst = TotalsColumnPosition == PivotTableTotalsPosition.First;
			var totalsColumn = TotalsColumn || GrandTotal;
			output.Write("<table class=\"pvtTable\"><thead>");
			var levels = Math.Max(pvtTbl.Columns.Length, 1);
			for (int level = 0; level < levels; level++) {
				output.Write("<tr>");
				var last = level == levels - 1;
				for (int r = 0; r < rowHeaderSpan; r++)
					Cell("th", last && r < pvtTbl.Rows.Length ? pvtTbl.Rows[r] : string.Empty, "pvtAxisLabel", 1);
				if (totalsColumn && totalsFirst)
					Cell("th", level == 0 ? TotalsColumnHeaderText : string.Empty, "pvtTotalLabel", measures);
				var keys = pvtTbl.ColumnKeys;
				for (int i = 0; i < keys.Length && level < pvtTbl.Columns.Length;) {
					int run = 1;
					while (i + run < keys.Length && SamePrefix(keys[i], keys[i + run], level))
						run++;
					KeyCell(keys[i].DimKeys[level], "pvtColLabel", run * measures);
					i += run;
				}
				if (totalsColumn && !totalsFirst)
					Cell("th", level == 0 ? TotalsColumnHeaderText : string.Empty, "pvtTotalLabel", measures);
				output.Write("</tr>");
			}
			if (measures > 1) {
				var names = ((CompositeAggregatorFactory)pvtTbl.PivotData.AggregatorFactory).Factories.Select(f => f.ToString()).ToArray();
				output.Write("<tr>");
				for (int r = 0; r < rowHeaderSpan; r++)
					Cell("th", string.Empty, "pvtAxisLabel", 1);
				var blocks = pvtTbl.ColumnKeys.Length + (totalsColumn ? 1 : 0);
				for (int b = 0; b < blocks; b++)
					foreach (var name in names)
						Cell("th", name, "pvtMeasureLabel", 1);
				output.Write("</tr>");
			}
			output.Write("</thead><tbody>");
			if ((TotalsRow || GrandTotal) && TotalsRowPosition == PivotTableTotalsPosition.First)
				WriteTotalsRow(pvtTbl, rowHeaderSpan);
			var rowKeys = SubtotalRows && pvtTbl.Rows.Length > 1 ? WithSubtotals(pvtTbl.RowKeys) : pvtTbl.RowKeys;
			foreach (var rowKey in rowKeys) {
				output.Write(rowKey.HasEmpty ? "<tr class=\"pvtSubtotal\">" : "<tr>");
				foreach (var k in rowKey.DimKeys)
					KeyCell(k, "pvtRowLabel", 1);
				WriteValues(pvtTbl, rowKey, TotalsColumn, TotalsColumn);
				output.Write("</tr>");
			}
			if ((TotalsRow || GrandTotal) && TotalsRowPosition == PivotTableTotalsPosition.Last)
				WriteTotalsRow(pvtTbl, rowHeaderSpan);
			output.Write("</tbody></table>");
		}

		void WriteTotalsRow(IPivotTable pvtTbl, int rowHeaderSpan) {
			output.Write("<tr class=\"pvtTotals\">");
			Cell("th", TotalsRowHeaderText, "pvtTotalLabel", rowHeaderSpan);
			WriteValues(pvtTbl, null, TotalsRow, GrandTotal);
			output.Write("</tr>");
		}

		void WriteValues(IPivotTable pvtTbl, ValueKey rowKey, bool cells, bool total) {
			var measures = GetAggregatorsCount(pvtTbl);
			var totalsColumn = TotalsColumn || GrandTotal;
			Action writeTotal = () => {
				if (total)
					ValueCells(pvtTbl.GetValue(rowKey, null), measures, "pvtTotal");
				else
					for (int m = 0; m < measures; m++)
						Cell("td", string.Empty, "pvtTotal", 1);
			};
			if (totalsColumn && TotalsColumnPosition == PivotTableTotalsPosition.First)
				writeTotal();
			foreach (var colKey in pvtTbl.ColumnKeys) {
				if (cells)
					ValueCells(pvtTbl.GetValue(rowKey, colKey), measures, rowKey == null || rowKey.HasEmpty || colKey.HasEmpty ? "pvtTotal" : "pvtVal");
				else
					for (int m = 0; m < measures; m++)
						Cell("td", string.Empty, "pvtTotal", 1);
			}
			if (totalsColumn && TotalsColumnPosition == PivotTableTotalsPosition.Last)
				writeTotal();
		}

		void ValueCells(IAggregator aggr, int measures, string cssClass) {
			var parts = measures > 1 ? ((CompositeAggregator)aggr).Aggregators : new[] { aggr };
			for (int m = 0; m < parts.Length; m++) {
				var a = parts[m];
				var text = FormatValue != null ? FormatValue(a, m) : a.Count > 0 ? Convert.ToString(a.Value, CultureInfo.CurrentCulture) : string.Empty;
				Cell("td", text, cssClass, 1, a);
			}
		}

		void KeyCell(object key, string cssClass, int colspan) =>
			Cell("th", Key.IsEmpty(key) ? string.Empty : Convert.ToString(key, CultureInfo.CurrentCulture), cssClass, colspan, key);

		void Cell(string tag, string text, string cssClass, int colspan, object source = null) {
			IEnumerable<KeyValuePair<string, string>> attrs = null;
			if (source is IHtmlValueFormatter formatter) {
				text = formatter.GetHtmlText() ?? text;
				attrs = formatter.GetHtmlAttributes();
			} else if (source is IStatValueSource stat) {
				text = stat.GetValue() ?? text;
				attrs = stat.GetAttributesSource();
			}
			attrs = attrs ?? Enumerable.Empty<KeyValuePair<string, string>>();
			var classes = new[] { cssClass }.Concat(attrs.Where(a => a.Key == "class").Select(a => a.Value));
			output.Write("<" + tag + " class=\"" + WebUtility.HtmlEncode(string.Join(" ", classes)) + "\"");
			if (colspan > 1)
				output.Write(" colspan=\"" + colspan + "\"");
			foreach (var attr in attrs.Where(a => a.Key != "class"))
				output.Write(attr.Value == null ? " " + attr.Key : " " + attr.Key + "=\"" + WebUtility.HtmlEncode(attr.Value) + "\"");
			output.Write(">" + WebUtility.HtmlEncode(text) + "</" + tag + ">");
		}

		static bool SamePrefix(ValueKey a, ValueKey b, int level) {
			for (int i = 0; i <= level; i++)
				if (!Equals(a.DimKeys[i], b.DimKeys[i]))
					return false;
			return true;
		}

		/// <summary>After each run of keys that share their first levels, the key of that group's subtotal.</summary>
		static IEnumerable<ValueKey> WithSubtotals(ValueKey[] keys) {
			for (int i = 0; i < keys.Length; i++) {
				yield return keys[i];
				var dims = keys[i].DimKeys.Length;
				for (int level = dims - 2; level >= 0; level--) {
					if (i + 1 < keys.Length && SamePrefix(keys[i], keys[i + 1], level))
						break;
					var subtotal = new object[dims];
					for (int d = 0; d < dims; d++)
						subtotal[d] = d <= level ? keys[i].DimKeys[d] : Key.Empty;
					yield return new ValueKey(subtotal);
				}
			}
		}
	}
}
