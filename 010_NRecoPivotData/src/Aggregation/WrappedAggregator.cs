/*
 * Exposes an existing IAggregator through a wrapper that forwards Value, Count and Merge to it.
 * HTML text, HTML attributes and Excel cell styling are passed on to the inner aggregator when it
 * implements those writer interfaces. Each forwarding path goes through a protected virtual hook,
 * so a subclass can change one behaviour while the explicit interface members stay fixed. Push and
 * GetState throw NotSupportedException, so the wrapper can be merged into but cannot be fed raw
 * values or give its state.
 */
using System;
using System.Collections.Generic;

using NReco.PivotData;
using NReco.PivotData.Output;
using OfficeOpenXml;

namespace Aggregation {

	internal class WrappedAggregator : IAggregator, PivotTableHtmlWriter.IHtmlValueFormatter, PivotTableExcelWriter.IValueStyler {

		internal IAggregator inner;

		internal WrappedAggregator(IAggregator inner) {
			this.inner = inner;
		}

		void IAggregator.Push(object v, Func<object, string, object> getValue) {
			throw new NotSupportedException();
		}

		object IAggregator.Value {
			get { return GetInnerValue(); }
		}

		protected virtual object GetInnerValue() {
			return inner.Value;
		}

		ulong IAggregator.Count {
			get { return GetInnerCount(); }
		}

		protected virtual ulong GetInnerCount() {
			return inner.Count;
		}

		/// <summary>
		/// Strips any depth of nested wrappers, so the inner aggregator receives the innermost
		/// aggregator rather than another wrapper.
		/// </summary>
		IAggregator Unwrap(IAggregator aggr) {
			if (aggr is WrappedAggregator)
				return Unwrap(((WrappedAggregator)aggr).inner);
			return aggr;
		}

		void IAggregator.Merge(IAggregator aggr) {
			MergeInner(aggr);
		}

		protected virtual void MergeInner(IAggregator aggr) {
			inner.Merge(Unwrap(aggr));
		}

		object IAggregator.GetState() {
			throw new NotSupportedException();
		}

		string PivotTableHtmlWriter.IHtmlValueFormatter.GetHtmlText() {
			return GetInnerHtmlText();
		}

		protected virtual string GetInnerHtmlText() {
			if (inner is PivotTableHtmlWriter.IHtmlValueFormatter)
				return ((PivotTableHtmlWriter.IHtmlValueFormatter)inner).GetHtmlText();
			return null;
		}

		IEnumerable<KeyValuePair<string, string>> PivotTableHtmlWriter.IHtmlValueFormatter.GetHtmlAttributes() {
			return EnumerateHtmlAttributes();
		}

		protected virtual IEnumerable<KeyValuePair<string, string>> EnumerateHtmlAttributes() {
			// Records whether the inner attributes already carry a title, matched
			// case-insensitively, so the trial title below is never added as a second one.
			bool hasTitle = false;
			if (inner is PivotTableHtmlWriter.IHtmlValueFormatter) {
				var innerAttrs = ((PivotTableHtmlWriter.IHtmlValueFormatter)inner).GetHtmlAttributes();
				if (innerAttrs != null) {
					foreach (var attr in innerAttrs) {
						if (attr.Key.Equals("title", StringComparison.OrdinalIgnoreCase))
							hasTitle = true;
						yield return attr;
					}
				}
			}
			if (!hasTitle && !License.LicenseChecker.IsLicensed())
				yield return new KeyValuePair<string, string>("title", "PivotData Toolkit TRIAL");
		}

		void PivotTableExcelWriter.IValueStyler.ApplyStyle(ExcelRange cell) {
			WriteInnerExcel(cell);
		}

		protected virtual void WriteInnerExcel(ExcelRange cell) {
			if (inner is PivotTableExcelWriter.IValueStyler)
				((PivotTableExcelWriter.IValueStyler)inner).ApplyStyle(cell);
		}
	}
}
