using System;
using System.Text.RegularExpressions;

namespace NReco.PivotData.Input.Value {
	/// <summary>
	/// Matches source value using specified regex and<br/>
	/// 1) returns <c>true</c>/<c>false</c> for <see cref="IsMatchHandler"/><br/>
	/// 2) returns <c>value</c> group for <see cref="MatchHandler"/>
	/// </summary>
	/// <example>
	/// Sample code that uses source value (date) and extracts year-month from that value:
	/// <code>
	/// var values = new dynamic[] {
	///	new { demoData=49, date=new DateTime(2013,1,1) }
	/// };
	/// var config = new PivotDataConfiguration(
	///	new[] { new Dimension("month") },
	///	new CountAggregatorFactory()
	/// );
	/// var pivotFactory = new PivotDataFactory().Add(c => new RegexMatchValue("(?<value>\\d\\d\\d\\d-\\d\\d).+", "date").MatchHandler(c.GetValue));
	/// var cube = pivotFactory.Create(config);
	/// cube.ProcessData( values );
	/// </code>
	/// </example>
	public class RegexMatchValue {
		Regex rgPtn;
		string fieldNameToMatch;

		/// <summary>
		/// Singleline lets "." match line breaks, so multi-line values can match across lines.
		/// </summary>
		public RegexMatchValue(string regex, string fieldNameToMatch) : 
			this(new Regex(regex, RegexOptions.Compiled | RegexOptions.Singleline), fieldNameToMatch) {
		}

		public RegexMatchValue(Regex regex, string fieldNameToMatch) {
			this.rgPtn = regex;
			this.fieldNameToMatch = fieldNameToMatch;
		}

		/// <summary>
		/// Returns a customized source value provider that matches source value using specified regex and returns <c>true</c>/<c>false</c>.
		/// </summary>
		/// <param name="getValue"></param>
		/// <returns></returns>
		public Func<object, string, object> IsMatchHandler(Func<object,string,object> getValue) {
			return (o,f) => {
				// A null fieldNameToMatch falls back to the requested field. Convert.ToString
				// turns null into an empty string, so a missing value is matched as "".
				var fldVal = getValue(o, this.fieldNameToMatch ?? f);
				return rgPtn.IsMatch(Convert.ToString(fldVal));
			};
		}

		/// <summary>
		/// Returns a customized source value provider that matches source value using specified regex and returns <c>value</c> group (or <c>null</c> otherwise). 
		/// If value group isn't defined - returns entire match group string.
		/// </summary>
		/// <param name="getValue"></param>
		/// <returns></returns>
		public Func<object, string, object> MatchHandler(Func<object, string, object> getValue) {
			return (o, f) => {
				var fldVal = getValue(o, this.fieldNameToMatch ?? f);
				Match m = rgPtn.Match(Convert.ToString(fldVal));
				if (m.Success) {
					// Returns the named group "value" when it took part in the match, otherwise
					// the whole match. "(?<value>\d+)-x" on "12-x" gives "12", and "\d+" on "a12b"
					// gives "12". No match gives null.
					if (m.Groups["value"]!=null && m.Groups["value"].Success) {
						return m.Groups["value"].Value;
					}
					else {
						return m.Value;
					}
				}
				return null;
			};
		}
	}
}
