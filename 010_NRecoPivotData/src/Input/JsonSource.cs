/*
 * Turns JSON text into rows for a pivot data handler. The top-level value must be an array. Each
 * element is either an object, whose property names choose the column, or an array, whose values
 * are placed by position against Headers. GetJsonReaderEnum yields RowBuffer rows lazily, and all
 * rows share one name-to-index dictionary, so a property first seen in one row gets an index used
 * by later rows. ReadData disposes the reader when the handler returns, so rows must be consumed
 * inside the handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using Newtonsoft.Json;

namespace NReco.PivotData.Input {
	/// <summary>
	/// IPivotDataSource that reads rows from a JSON array of objects or arrays.
	/// </summary>
	/// <example>
	/// Sample code for placing JSON to a <see cref="PivotData"/> object:
	/// <code>
	/// var textRdr = new StreamReader(new FileStream("data.json", FileMode.Open));
	/// var pivotData = new PivotData(new[] { "color", "shape" }, new CountAggregatorFactory());
	/// pivotData.ProcessData( new JsonSource(textRdr) );
	/// </code>
	/// </example>
	public class JsonSource : IPivotDataSource {
		TextReader jsonRdr;
		string[] headers;
		int rowsLimit;

		public string[] Headers {
			get { return headers; }
			set { headers = value; }
		}

		public int RowsLimit {
			get { return rowsLimit; }
			set { rowsLimit = value; }
		}

		public JsonSource(TextReader jsonRdr) {
			this.jsonRdr = jsonRdr;
			RowsLimit = -1;
		}

		/// <summary>
		/// Skips comment tokens and returns false only at the end of input.
		/// </summary>
		bool NextToken(JsonTextReader reader) {
			while (reader.Read()) {
				if (reader.TokenType != JsonToken.Comment)
					return true;
			}
			return false;
		}

		protected IEnumerable GetJsonReaderEnum(JsonTextReader jsonReader) {

			int rowsRead = 0;
			// A negative RowsLimit means unlimited. With RowsLimit 2, the check after the second
			// yielded row finds rowsRead 2 and stops.
			int rowsLimit = RowsLimit >= 0 ? RowsLimit : int.MaxValue;

			// One dictionary per enumeration, seeded from Headers in order (color→0, shape→1) and
			// extended by object rows with new names.
			var headersIdx = new Dictionary<string, int>();
			if (this.Headers != null) {
				for (int i = 0; i < this.Headers.Length; i++)
					headersIdx[this.Headers[i]] = i;
			}

			// Empty input yields no rows.
			if (!NextToken(jsonReader))
				yield break;
			if (jsonReader.TokenType!=JsonToken.StartArray)
				throw new JsonException("Incorrect JSON data");

			while (NextToken(jsonReader)) {
				RowBuffer readRec = null;
				switch (jsonReader.TokenType) {
					case JsonToken.StartObject:
						readRec = new RowBuffer(headersIdx);
						ReadNamedValues(jsonReader, readRec);
						break;
					case JsonToken.StartArray:
						readRec = new RowBuffer(headersIdx);
						ReadValuesArray(jsonReader, readRec);
						break;
					// The closing bracket of the top-level array ends the sequence; nothing after
					// it is read.
					case JsonToken.EndArray:
						yield break;
					default:
						throw new JsonException("Incorrect JSON data");
				}
				if (readRec != null) {
					yield return readRec;
					if (++rowsRead>= rowsLimit)
						break;
				}
			}
		}


		/// <summary>
		/// Positional rows need named columns, taken from Headers or from names added by earlier
		/// object rows. Nested arrays or objects throw.
		/// </summary>
		void ReadValuesArray(JsonTextReader jsonReader, RowBuffer record) {
			if (record.HeaderIndexes.Count==0) {
				throw new JsonException("Cannot read values array: Headers are not specified");
			}
			int i = 0;
			// Entered on StartArray, so step to the first element; an empty array returns at
			// EndArray.
			if (jsonReader.TokenType==JsonToken.StartArray) {
				if (!NextToken(jsonReader))
					return;
			}
			do {
				switch (jsonReader.TokenType) {
					case JsonToken.EndArray:
						return;
					case JsonToken.Integer:
					case JsonToken.Float:
					case JsonToken.Boolean:
					case JsonToken.Null:
					case JsonToken.Undefined:
					case JsonToken.String:
					case JsonToken.Date:
						record.SetValueAt(i++, jsonReader.Value);
						break;
					default:
						throw new JsonException("Incorrect JSON data");
				}
			} while (NextToken(jsonReader));
		}

		/// <summary>
		/// Reads name/value pairs until EndObject; a scalar must follow a property name, and nested
		/// objects or arrays throw.
		/// </summary>
		void ReadNamedValues(JsonTextReader jsonReader, RowBuffer record) {
			string currentPropName = null;
			while (NextToken(jsonReader)) {
				switch (jsonReader.TokenType) {
					case JsonToken.PropertyName:
						currentPropName = Convert.ToString(jsonReader.Value);
						break;
					case JsonToken.EndObject:
						return;
					case JsonToken.Integer:
					case JsonToken.Float:
					case JsonToken.Boolean:
					case JsonToken.Null:
					case JsonToken.Undefined:
					case JsonToken.String:
					case JsonToken.Date:
						if (currentPropName == null)
							throw new JsonException("Incorrect JSON data");
						record.SetValueByName(currentPropName, jsonReader.Value);
						// Reset so a second value without its own name is rejected.
						currentPropName = null;
						break;
					default:
						throw new JsonException("Incorrect JSON data");
				}
			}
		}

		/// <summary>Reads the data asynchronously through <see cref="ReadData"/>.</summary>
		public System.Threading.Tasks.Task ReadDataAsync(Func<System.Collections.Generic.IAsyncEnumerable<object>, Func<object, string, object>, System.Threading.Tasks.Task> handler, System.Threading.CancellationToken cancellationToken = default) => PivotDataSourceDefaults.DefaultReadDataAsync(this, handler);

		public void ReadData(Action<IEnumerable,Func<object,string,object>> handler) {
			using (var rdr = jsonRdr) {
				var jsonReader = new JsonTextReader(rdr);
				handler(GetJsonReaderEnum(jsonReader), GetValue);
			}
		}

		/// <summary>
		/// Names absent from the shared index give null.
		/// </summary>
		protected object GetValue(object o, string f) {
			return (o as RowBuffer).GetValueByName(f);
		}


		internal class RowBuffer {
			internal IDictionary<string, int> HeaderIndexes;
			object[] values;

			internal RowBuffer(IDictionary<string,int> headersIdx) {
				this.HeaderIndexes = headersIdx;
				// Sized to the known columns, minimum two; SetValueAt drops values past the end,
				// while SetValueByName grows it.
				values = new object[Math.Max(headersIdx.Count,2)];
			}

			internal void SetValueAt(int i, object val) {
				if (i<values.Length)
					values[i] = val;
			}

			internal object GetValueByName(string fieldName) {
				int i = -1;
				if (HeaderIndexes.TryGetValue(fieldName, out i) && i<values.Length)
					return values[i];
				return null;
			}

			internal void SetValueByName(string fieldName, object val) {
				int i = -1;
				if (!HeaderIndexes.TryGetValue(fieldName, out i)) {
					// An unknown name is appended as the next index in the dictionary shared by
					// rows of the same read.
					i = HeaderIndexes.Count;
					HeaderIndexes[fieldName] = i;
				}
				if (i>=values.Length) {
					// Grows to at least double: a length-2 buffer receiving index 2 becomes max(4,
					// 3) = 4 slots.
					var newValues = new object[Math.Max(values.Length * 2, (i + 1))];
					Array.Copy(values, newValues, values.Length);
					values = newValues;
				}
				values[i] = val;
			}


		}

	}
}
