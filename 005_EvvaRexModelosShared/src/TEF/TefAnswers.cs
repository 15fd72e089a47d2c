/*
 * Maps two-character response codes to a description and an approved flag, using a table built in
 * the static constructor. GetAnswerCode is a string extension, so a decoded code can call
 * code.GetAnswerCode() directly. Only "00" is flagged as approved.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.Modelos.Shared.TEF
{
	public static class TefAnswers
	{
		/// <summary>
		/// These fields are read once when the table is built, so reassigning one later does not
		/// change the table's entries.
		/// </summary>
		public static string Aprobed   = "00";
		public static string Declined02 = "02";
		public static string ComIssues = "05";
		public static string DeclinedXX = "XX";
		public static string NoAnswer = "--";
		static TefAnswers()
		{
			AnswerCodes = new List<AnswerCode>
			{
				new AnswerCode(Aprobed, "Aprobed", true),
				new AnswerCode(Declined02,"Declined 02", false),
				new AnswerCode(ComIssues,"Comunications issue", false),
				new AnswerCode(DeclinedXX,"Declined XX", false),
				new AnswerCode(NoAnswer,"No Answer", false)
			};
		}

		public static List<AnswerCode> AnswerCodes { get; set; }

		/// <summary>
		/// Returns null for any code outside the table, such as "51", so callers must check the
		/// result before reading IsAprobed.
		/// </summary>
		public static AnswerCode GetAnswerCode(this string code)
		{
			var ans = AnswerCodes.Where(x => x.Code == code).FirstOrDefault();
			return ans;
		}

	}

	public class AnswerCode
	{
		public AnswerCode(string code, string description, bool isAprobed)
		{
			Code = code;
			Description = description;
			IsAprobed = isAprobed;
		}
		public string Code { get; set; }
		public string Description { get; set; }
		public bool IsAprobed { get; set; }


	}
}
