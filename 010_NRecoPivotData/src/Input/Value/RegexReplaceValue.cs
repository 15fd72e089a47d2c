using System;
using System.Text.RegularExpressions;

namespace NReco.PivotData.Input.Value {
	/// <summary>
	/// Uses source value and regex to modify source value.
	/// </summary>
	/// <example>
	/// Sample code that uses source value (date) and extracts year-month from that value:
	/// <code>
	/// var values = new dynamic[] {
	/// 	new { demoData=49, date=new DateTime(2013,1,1) }
	/// };
	/// var config = new PivotDataConfiguration(
	/// 	new[] { new Dimension("month") },
	/// 	new CountAggregatorFactory()
	/// );
	/// var pivotFactory = new PivotDataFactory().Add(c => new RegexReplaceValue("(\\d\\d\\d\\d-\\d\\d).+", "$1", "date").ReplaceHandler(c.GetValue));
	/// var cube = pivotFactory.Create(config);
	/// cube.ProcessData( values );
	/// </code>
	/// </example>
	public class RegexReplaceValue {
		Regex rgPtn;
		string fieldNameToMatch;
		string replacement;

		public RegexReplaceValue(string regex, string replacement, string fieldNameToMatch) :
			this(new Regex(regex, RegexOptions.Compiled | RegexOptions.Singleline), replacement, fieldNameToMatch)
		{
		}

		public RegexReplaceValue(Regex regex, string replacement, string fieldNameToMatch) {
			this.rgPtn = regex;
			this.fieldNameToMatch = fieldNameToMatch;
			this.replacement = replacement;
		}

		/// <summary>
		/// Returns a customized source value provider that gets source value, apply regex-replacement and returns modified source value.
		/// </summary>
		/// <param name="getValue"></param>
		/// <returns></returns>
		public Func<object, string, object> ReplaceHandler(Func<object, string, object> getValue) {
			// The result is always a string. Input that does not match comes back unchanged as
			// text. "(\d\d\d\d-\d\d).+" with "$1" turns "2013-01-01 00:00" into "2013-01".
			return (o, f) => {
				var fldVal = getValue(o, this.fieldNameToMatch ?? f);
				return rgPtn.Replace(Convert.ToString(fldVal), replacement);
			};
		}
	}
}
