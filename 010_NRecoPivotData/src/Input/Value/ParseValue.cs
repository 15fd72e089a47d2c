using System;
using System.Globalization;

namespace NReco.PivotData.Input.Value {
	/// <summary>
	/// Supports customization of the source value using parse handlers.
	/// </summary>
	/// <example>
	/// Sample code that parses date and converts it to a new value:
	/// <code>
	/// var values = new dynamic[] { 
	///	new { demoData=49, date=new DateTime(2013,1,1), another_date="2013/01/01" } 
	/// };
	/// var config = new PivotDataConfiguration(
	/// 	new[] { new Dimension("month", new ParseValue().ParseIntegerHandler(new FormatValue("{0:MM}").FormatHandler( (ctx,x) => ctx.another_date) )) },
	/// 	new CountAggregatorFactory()
	/// );
	/// var cube = new PivotDataFactory().Create(config);
	/// cube.ProcessData( values );
	/// </code>
	/// </example>
	public class ParseValue {

		IFormatProvider formatProvider;
		string fieldName;
		
		public IFormatProvider FormatProvider {
			get { return formatProvider; }
			set { formatProvider = value;  }
		}

		/// <summary>
		/// Parsing uses the current culture as of construction, so "1,5" may read as 1.5 or 15
		/// depending on it.
		/// </summary>
		public ParseValue()
		{
			this.FormatProvider = CultureInfo.CurrentCulture;
		}

		public ParseValue(string fieldName) : this() {
			this.fieldName = fieldName;
		}

		/// <summary>
		/// Returns a customized source value provider that tries to parse source value as int32 (or return <c>null</c> otherwise).
		/// </summary>
		/// <param name="getValue"></param>
		/// <returns></returns>
		public Func<object, string, object> ParseIntegerHandler(Func<object,string,object> getValue) {
			// A fixed fieldName overrides the requested field. Null and DBNull both become null,
			// as does text that fails to parse.
			return (o, f) => {
				var dt = getValue(o, this.fieldName ?? f);
				if (dt==null || DBNull.Value.Equals(dt))
					return null;
				if (dt is int)
					return dt;
				if (dt is long)
					return (int)((long)dt);
				int intVal;
				if (Int32.TryParse( dt.ToString(), NumberStyles.Integer, FormatProvider, out intVal ))
					return intVal;
				return null;
			};
		}

		/// <summary>
		/// Returns a customized source value provider that tries to parse source value as double (or return <c>null</c> otherwise).
		/// </summary>
		/// <param name="getValue"></param>
		/// <returns></returns>
		public Func<object,string,object> ParseDoubleHandler(Func<object, string, object> getValue) {
			return (o, f) => {
				var dt = getValue(o, this.fieldName ?? f);
				if (dt == null || DBNull.Value.Equals(dt))
					return null;
				if (dt is double)
					return dt;
				if (dt is float)
					return (double)(float)dt;
				if (dt is int)
					return (double)(int)dt;
				if (dt is long)
					return (double)(long)dt;
				double dblVal;
				// NumberStyles.Any also accepts currency symbols, thousands separators,
				// parentheses and exponents.
				if (double.TryParse(dt.ToString(), NumberStyles.Any, FormatProvider, out dblVal))
					return dblVal;
				return null;
			};
		}

		/// <summary>
		/// Returns a customized source value provider that tries to parse source value as date (or return <c>null</c> otherwise).
		/// </summary>
		/// <param name="getValue"></param>
		/// <returns></returns>
		public Func<object, string, object> ParseDateTimeHandler(Func<object, string, object> getValue) {
			return (o, f) => {
				var dt = getValue(o, this.fieldName ?? f);
				if (dt == null || DBNull.Value.Equals(dt))
					return null;
				if (dt is DateTime)
					return dt;
				DateTime dtVal;
				// Surrounding and inner whitespace is allowed. Text with no time zone is read as
				// local time.
				if (DateTime.TryParse(dt.ToString(), FormatProvider, DateTimeStyles.AllowInnerWhite | DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AssumeLocal, out dtVal))
					return dtVal;
				return null;
			};
		}

		/// <summary>
		/// Returns a customized source value provider that tries to parse source value as decimal (or return <c>null</c> otherwise).
		/// </summary>
		/// <param name="getValue"></param>
		/// <returns></returns>
		public Func<object, string, object> ParseDecimalHandler(Func<object, string, object> getValue) {
			return (o, f) => {
				var dt = getValue(o, this.fieldName ?? f);
				if (dt == null || DBNull.Value.Equals(dt))
					return null;
				if (dt is decimal)
					return dt;
				// Binary numbers are converted directly instead of through text, so no culture
				// applies to them.
				if (dt is int || dt is long || dt is float || dt is double)
					return Convert.ToDecimal(dt);
				decimal dVal;
				if (decimal.TryParse(dt.ToString(), NumberStyles.Any, FormatProvider, out dVal))
						return dVal;
				return null;
			};
		}
	}
}
