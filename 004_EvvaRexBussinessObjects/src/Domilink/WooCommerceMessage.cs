/*
 * Holds a WooCommerce message made of a code, message text and a data object with an integer
 * status.
 */
namespace EvvaRex.BussinessObjects.Domilink
{
	/// <summary>Class WooCommerceMessage.</summary>
	public class WooCommerceMessage
	{
		/// <summary>Code</summary>
		public string code { get; set; }
		/// <summary>Message</summary>
		public string message { get; set; }
		/// <summary>Data</summary>
		public WooCommercerMessageData data { get; set; }
	}

	/// <summary>
	/// If status is never set, it keeps the int default of 0.
	/// </summary>
	public class WooCommercerMessageData
	{
		public int status { get; set; }
	}
}
