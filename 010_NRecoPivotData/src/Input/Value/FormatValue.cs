using System;
using System.Globalization;

namespace NReco.PivotData.Input.Value {
	/// <summary>
	/// Simple format date provider.
	/// </summary>
	/// <example>
	/// Sample code that formats date (extract month value):
	/// <code>
	/// var values = new dynamic[] { 
	/// 	new { demoData = 49, date = new DateTime(2013, 1, 1) }
	/// };
	/// var config = new PivotDataConfiguration(
	/// 	new[] { new Dimension("month") },
	/// 	new CountAggregatorFactory()
	/// );
	/// var pvtFactory = new PivotDataFactory().Add(c => new FormatValue("{0:MM}").FormatHandler(c.GetValue));
	/// var pvtData = pvtFactory.Create(config);
	/// pvtData.ProcessData( values );
	/// </code>
	/// </example>
	public class FormatValue {
		IFormatProvider formatProvider;
		string[] argFields;
		string fmt;

		public IFormatProvider FormatProvider {
			get { return formatProvider; }
			set { formatProvider = value; }
		}

		/// <summary>
		/// The culture is taken once here; later culture changes apply only through FormatProvider.
		/// </summary>
		public FormatValue(string fmt) {
			this.FormatProvider = CultureInfo.CurrentCulture;
			this.argFields = null;
			this.fmt = fmt;
		}

		public FormatValue(string fmt, string[] argFields) : this(fmt) {
			this.argFields = argFields;
		}

		/// <summary>
		/// Returns a customized source value provider.
		/// </summary>
		/// <param name="getValue"></param>
		/// <returns></returns>
		public Func<object, string, object> FormatHandler(Func<object,string,object> getValue) {
			// With argFields, the placeholders follow their order and the requested field f is
			// ignored. Example: "{0}-{1}" over year 2013 and month "01" gives "2013-01". Otherwise
			// {0} is the requested field's value. string.Format throws when fmt refers to more
			// arguments than given.
			return (o,f) => {
				object[] fmtVals;
				if (argFields != null) {
					fmtVals = new object[argFields.Length];
					for (int i=0; i<fmtVals.Length; i++)
						fmtVals[i] = getValue(o, argFields[i]);
				} else {
					fmtVals = new object[] { getValue(o, f) };
				}
				return string.Format(FormatProvider, this.fmt, fmtVals);
			};
		}
	}
}
