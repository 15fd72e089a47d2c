// Stands in for the pieces of the NReco.PivotData library that part 010's readers and writers use
// and that no registry serves: the CSV record parser (CsvSource) and row writer
// (PivotTableCsvWriter), the ILicensed marker of special keys (TopPivotTable's "other" key,
// PaginatePivotTable's pager key) and the IFileSystem that LocalFileSystem implements.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PivotCore {

	/// <summary>Marks keys that stand for something other than a dimension value (e.g. "other", pager).</summary>
	public interface ILicensed {
	}

	/// <summary>
	/// Reads CSV records one at a time: fields split by the delimiter (one or more chars), double
	/// quotes around a field (with "" for a quote) keep delimiters and line breaks, blank lines are
	/// skipped.
	/// </summary>
	public class CsvParser {
		readonly TextReader reader;
		readonly string delimiter;
		readonly List<string> values = new List<string>();
		char[] buffer;
		int bufferLength, bufferPos;

		public int BufferSize { get; set; } = 8192;
		/// <summary>Trims spaces around unquoted fields.</summary>
		public bool TrimFields { get; set; }

		public CsvParser(TextReader reader, string delimiter) {
			this.reader = reader;
			this.delimiter = string.IsNullOrEmpty(delimiter) ? "," : delimiter;
		}

		public int ValuesCount => values.Count;

		/// <summary>The field's text; null past the end of a short record.</summary>
		public string GetValue(int index) => index < values.Count ? values[index] : null;

		public int GetValueLength(int index) => GetValue(index)?.Length ?? 0;

		public void ProcessValueInBuffer(int index, Action<char[], int, int> handler) {
			var v = GetValue(index) ?? string.Empty;
			handler(v.ToCharArray(), 0, v.Length);
		}

		int Peek() {
			if (buffer == null)
				buffer = new char[Math.Max(BufferSize, 16)];
			if (bufferPos >= bufferLength) {
				bufferLength = reader.Read(buffer, 0, buffer.Length);
				bufferPos = 0;
				if (bufferLength <= 0)
					return -1;
			}
			return buffer[bufferPos];
		}

		int Next() {
			var c = Peek();
			if (c >= 0)
				bufferPos++;
			return c;
		}

		public bool ReadRecord() {
			values.Clear();
			var field = new StringBuilder();
			bool inQuotes = false, quoted = false, any = false;
			int c;
			while ((c = Next()) >= 0) {
				var ch = (char)c;
				if (inQuotes) {
					if (ch != '"')
						field.Append(ch);
					else if (Peek() == '"')
						field.Append((char)Next());
					else
						inQuotes = false;
					continue;
				}
				if (ch == '\r' || ch == '\n') {
					if (ch == '\r' && Peek() == '\n')
						Next();
					if (!any)
						continue;
					break;
				}
				any = true;
				if (ch == '"' && field.Length == 0 && !quoted) {
					inQuotes = quoted = true;
					continue;
				}
				field.Append(ch);
				if (field.Length >= delimiter.Length && field.ToString(field.Length - delimiter.Length, delimiter.Length) == delimiter) {
					field.Length -= delimiter.Length;
					AddValue(field, quoted);
					quoted = false;
				}
			}
			if (!any)
				return false;
			AddValue(field, quoted);
			return true;
		}

		void AddValue(StringBuilder field, bool quoted) {
			var v = field.ToString();
			values.Add(TrimFields && !quoted ? v.Trim() : v);
			field.Clear();
		}
	}

	/// <summary>Writes CSV rows: values split by the delimiter, quoted when they hold it, a quote or a line break.</summary>
	public class CsvRowWriter {
		readonly TextWriter writer;
		readonly string delimiter;
		bool lineStarted;

		/// <summary>Also quotes values that have spaces at either end, so trimming readers keep them.</summary>
		public bool QuoteIfTrimPossible { get; set; }

		public CsvRowWriter(TextWriter writer, string delimiter) {
			this.writer = writer;
			this.delimiter = delimiter;
		}

		public void WriteValue(string value) {
			if (lineStarted)
				writer.Write(delimiter);
			lineStarted = true;
			value = value ?? string.Empty;
			var quote = value.Contains(delimiter) || value.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0
				|| (QuoteIfTrimPossible && value.Trim().Length != value.Length);
			writer.Write(quote ? "\"" + value.Replace("\"", "\"\"") + "\"" : value);
		}

		public void EndLine() {
			writer.WriteLine();
			lineStarted = false;
		}
	}
}

namespace NReco.PivotData.File {

	/// <summary>Where cube files are read, written and deleted.</summary>
	public interface IFileSystem {
		Stream GetInputStream(string fileName);
		Stream GetOutputStream(string fileName);
		void Delete(string fileName);
	}
}
