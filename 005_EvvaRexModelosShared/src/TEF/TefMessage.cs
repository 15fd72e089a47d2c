/*
 * Holds one message of a dialog: its type, sender, position in the exchange, and the segment list
 * whose hex TefDialog joins for sending or fills when decoding. The list order is the order on the
 * wire. FormatMode defaults to the framed form, while Plain makes GetMessageData return the bare
 * segment hex.
 */
using SQLite;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.TEF
{
	public class TefMessage
	{

		public TefMessage(TefMessageType messageType, FormatMode formatMode = FormatMode.WithHeaderAndSufixes)
		{
			this.Segments = new List<TefSegment>();
			this.MessageType = messageType;
			this.FormatMode = formatMode;
		}


		public void AddSegment(TefSegment segment)
		{
			this.Segments.Add(segment);
		}

		public int DialogOrder { get; set; }

		public TefMessageType MessageType { get; set; }

		public TefMessageEmisor Emisor { get; set; }

		public List<TefMessage> Answer { get; set; } = new List<TefMessage>();

		public List<TefSegment> Segments { get; set; }

		public FormatMode FormatMode { get; set; }

		public string AwaitingMessage { get; set; } = $"...";

		public bool ManyInstances { get; set; } = false;

		public TefSegmentType CheckForNextInstance { get; set; }

		public string NextInstanceExistsValue { get; set; }
	}
}
