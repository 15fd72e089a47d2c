/*
 * Holds the settings used to parse CSV input: the field delimiter (a comma by default), whether
 * the first record holds headers, whether fields are trimmed, and the read buffer size (8192
 * characters by default).
 */
namespace NReco.PivotData.Input
{
	public class CsvConfiguration
	{
        /// <summary>
        /// Shared instance that CsvSource falls back to when it gets no configuration or null, so
        /// changing its properties affects every source that uses it.
        /// </summary>
        static internal CsvConfiguration Default = new CsvConfiguration();

        string delimiter = ",";
        bool hasHeaderRecord = true;
        bool trimFields = true;
        int bufferSize = 8192;

        public CsvConfiguration() {
        }

            
        public string Delimiter
        {
            get { return delimiter; }
			set { this.delimiter = value; }
        }

        public bool HasHeaderRecord
        {
            get { return hasHeaderRecord; }
			set { this.hasHeaderRecord = value; }
        }

        public bool TrimFields
        {
            get { return trimFields; }
            set { this.trimFields = value; }
        }

        public int BufferSize
        {
            get { return bufferSize; }
            set { this.bufferSize = value; }
        }
		
	}
}
