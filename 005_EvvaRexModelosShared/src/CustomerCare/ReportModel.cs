/*
 * ReportModel describes a report and one chunk of it; Part and TotalParts place Chunck within its
 * sequence. ReportRequest asks for a report by hash, id, customer identification and last-updated
 * date.
 */
using System;

namespace EvvaRex.Modelos.Shared.CustomerCare
{
    public class ReportModel
    {
        public string Hash { get; set; }

        public string Id { get; set; }
        public string Name { get; set; }

        public string Url { get; set; }

        public string Base64 { get; set; }

        public DateTime UpdatedDate { get; set; }

        public int Part { get; set; }
        public int TotalParts { get; set; }

        public string Chunck { get; set; }

		public bool Sent { get; set; }
	}

	public class ReportRequest
	{
		public string Hash { get; set; }
		public string ReportId { get; set; }
		public string CustomerIdentification { get; set; }
		/// <summary>
		/// This date is a string, unlike ReportModel.UpdatedDate, which is a DateTime.
		/// </summary>
		public string LastUpdatedAnsiDate { get; set; }
	}
}
