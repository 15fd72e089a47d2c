using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

using PivotCore;

namespace NReco.PivotData.Input
{
    /// <summary>
    /// Represents CSV data source for pivot data
    /// </summary>
	public class CsvSource : IPivotDataSource
	{
	
        /// <summary>
        /// Headers that describe fields from the input source (in input order).
        /// </summary>
		public string[] Headers { get; set; }

        /// <summary>
        /// Specify limit for rows (-1 by default for read the entire CSV data)
        /// </summary>
        public int RowsLimit { get; set; }

        /// <summary>
        /// Specify if empty CSV values should be returned as null
        /// </summary>
        public bool ReturnEmptyAsNull { get; set; }

		TextReader csvRdr;
		CsvConfiguration csvCfg;
	    Dictionary<string, int> headersMap = new Dictionary<string, int>();
		
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="csvRdr">input</param>
        public CsvSource(TextReader csvRdr) : this(csvRdr, CsvConfiguration.Default)
		{
		}

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="csvRdr">input</param>
        /// <param name="cfg">csv configuration</param>
		public CsvSource(TextReader csvRdr, CsvConfiguration cfg)
		{
			this.csvRdr = csvRdr;
			this.csvCfg = cfg ?? CsvConfiguration.Default;
			this.RowsLimit = -1;
		}

        /// <summary>
        /// Runs lazily: headers are resolved and rows are read only while the caller enumerates.
        /// That has to happen inside the ReadData handler, before the reader is disposed.
        /// </summary>
        private IEnumerable readRows(CsvParser p)
		{
            // A negative RowsLimit means no limit. The header row does not count toward it.
            int rowsLimit = this.RowsLimit >= 0 ? this.RowsLimit : Int32.MaxValue;
            int i = 0;

            // Explicit Headers take precedence. With them, the first CSV row is returned as data
            // even when HasHeaderRecord is true.
            if (this.Headers != null && this.Headers.Length > 0)
            {
                headersArr(this.Headers, false);
            }
            else
            {
                if (!csvCfg.HasHeaderRecord)
                {
                    throw new Exception("Headers property should be specified explicitly for CSV without headers row.");
                }
            }

			// One record instance is reused for every row and reads from the parser's current row.
			// A yielded record is valid only until the enumeration moves on.
			var csvRec = new CsvRecord();
		    csvRec.headerIndexes = this.headersMap;
            csvRec.parser = p;
            csvRec.headerNames = this.Headers;
            while (p.ReadRecord())
            {
                // headersMap is empty only before the first row, since ReadData clears it. The
                // header row itself is never yielded.
                if (this.Headers == null && csvCfg.HasHeaderRecord && headersMap.Count==0)
                {
                    // no headers were specified and no headers are available in headersMap -> read headers from the first row
                    string[] csvHeaders = new string[p.ValuesCount];
					for (int k=0; k<csvHeaders.Length; k++)
                        csvHeaders[k] = p.GetValue(k);
                    csvRec.headerNames = csvHeaders;
			        headersArr(csvHeaders, true);
                    continue;
                }
                yield return csvRec;
    			if (++i >= rowsLimit)
    				break;
            }
		}

        /// <summary>
        /// Yields lookup aliases for a header. Control chars become spaces, then the plain and
        /// whitespace-collapsed forms are each given with and without trimming. Example: " A\t\tB "
        /// yields " A  B ", "A  B", "A B " and "A B".
        /// </summary>
        IEnumerable<string> normalizeHeader(string header)
        {
            var v = new StringBuilder();
            var collapsed = new StringBuilder();
            foreach (var ch0 in header)
            {
                char ch = Char.IsControl(ch0) ? ' ' : ch0;
                v.Append(ch);
                // A whitespace char is kept only after a non-whitespace char. Leading whitespace
                // is dropped and each run shrinks to its first char.
                if (!Char.IsWhiteSpace(ch) || (collapsed.Length > 0 && !Char.IsWhiteSpace(collapsed[collapsed.Length - 1])) )
                    collapsed.Append(ch);
            }
            var plainHeader = v.ToString();
            yield return plainHeader;
            yield return plainHeader.Trim();
            var collapsedHeader = collapsed.ToString();
            yield return collapsedHeader;
            yield return collapsedHeader.Trim();
        }

        /// <summary>
        /// Exact names are mapped before any alias, so an alias never shadows a real header.
        /// Colliding aliases keep the earliest column.
        /// </summary>
        void headersArr(string[] headers, bool appendIfExists)
        {
            this.headersMap.Clear();
            for (int i = 0; i < headers.Length; i++) {
                var header = headers[i];
                // With appendIfExists, a duplicate gets its 1-based position appended and
                // headers[i] is renamed in place: "a","a" become "a","a2". If that name is also
                // taken, the column gets no exact-name entry. Without appendIfExists, duplicates
                // resolve to the first column.
                if (headersMap.ContainsKey(header))
                {
                    if (Equals(appendIfExists,true)) { 
                        header += (i + 1).ToString();
                        if (!headersMap.ContainsKey(header))
                        {
                            headersMap[header] = i;
                            headers[i] = header;
                        }
                    }
                }
                else
                {
                    headersMap[header] = i;
                }
            }
            // add normalized headers (control chars replaced, spaces trimmed or collapsed)
            for (int i = 0; i < headers.Length; i++) {                
                foreach (var alias in normalizeHeader(headers[i]))
                    if (!headersMap.ContainsKey(alias))
                        headersMap[alias] = i;
            }
        }

        /// <summary>Reads the data asynchronously through <see cref="ReadData"/>.</summary>
        public System.Threading.Tasks.Task ReadDataAsync(Func<System.Collections.Generic.IAsyncEnumerable<object>, Func<object, string, object>, System.Threading.Tasks.Task> handler, System.Threading.CancellationToken cancellationToken = default) => PivotDataSourceDefaults.DefaultReadDataAsync(this, handler);

        /// <summary>
        /// Reads all CSV data with rows handler.
        /// </summary>
        /// <param name="handler">data handler that supports adding one or more rows</param>
        public void ReadData(Action<IEnumerable, Func<object, string, object> > handler)
		{
		    // Forces header detection to run again from the first row of this input.
		    headersMap.Clear();
			// The reader is disposed when the handler returns, so this source reads its input only
			// once.
			using ( TextReader srcRdr = this.csvRdr )
			{
                var args = new CsvParser(srcRdr, this.csvCfg.Delimiter);
				args.BufferSize = this.csvCfg.BufferSize;
                args.TrimFields = this.csvCfg.TrimFields;
				handler(readRows(args), GetValue);
			}
		}

        /// <summary>
        /// Provides access to the CSV fields using normalized keys (based on CSV headers)
        /// </summary>
        protected object GetValue(object o, string field)
        {
            var csvRec = (CsvRecord)o;
            int idx;
            // The field is matched against exact headers and their aliases. An unknown field
            // throws instead of returning null.
            if (!headersMap.TryGetValue(field, out idx)) 
                throw new Exception(String.Format("CSV column '{0}' does not exist", field));
            var val = csvRec[idx];
            // Null passes through unchanged, and only zero-length strings are converted.
            if (ReturnEmptyAsNull && val != null && val.Length == 0)
                return null;
            return val;
        }

        /// <summary>
        /// Representation of the CSV row
        /// </summary>
        public sealed class CsvRecord
        {
            internal string[] headerNames;
            internal Dictionary<string, int> headerIndexes;
            internal CsvParser parser;

            internal CsvRecord()
            {
            }

            /// <summary>
            /// CSV file headers
            /// </summary>
            public string[] Headers
            {
                get
                {
                    return this.headerNames;
                }
            }

            /// <summary>
            /// How many values stored in the current CSV row
            /// </summary>
            public int Length
            {
                get
                {
                    return this.parser.ValuesCount;
                }
            }

            /// <summary>
            /// Get value for the specific CSV column index (0-based)
            /// </summary>
            /// <param name="index">CSV column index</param>
            /// <returns>CSV value</returns>
            public string this[int index]
            {
                get
                {
                    return parser.GetValue(index);
                }
            }

            /// <summary>
            /// Get length of the CSV <paramref name="index"/> value
            /// </summary>
            /// <param name="index">CSV column index</param>
            /// <returns>length of the CSV value</returns>
            public int GetValueLength(int index)
            {
                return this.parser.GetValueLength(index);
            }

            /// <summary>
            /// Use custom char handle action for given field (char[], start, length)
            /// </summary>
            /// <param name="idx">CSV column index</param>
            /// <param name="handler"></param>
            public void ProcessValueInBuffer(int idx, Action<char[], int, int> handler)
            {
                this.parser.ProcessValueInBuffer(idx, handler);
            }

            /// <summary>
            /// Gets CSV column index by its name
            /// </summary>
            /// <param name="field">CSV column name</param>
            /// <returns>column index or -1 if not found</returns>
            public int GetIndex(string field)
            {
                int idx;
                if (this.headerIndexes.TryGetValue(field, out idx))
                    return idx;
                // Returns -1 here rather than throwing, unlike GetValue.
                return -1;
            }
        }

    }
}
