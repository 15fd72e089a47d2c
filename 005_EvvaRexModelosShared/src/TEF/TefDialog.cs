/*
 * Holds the ordered messages of one terminal–datafono exchange, fills their segment values, frames
 * outgoing messages and parses incoming ones. For output, SetValue pads or trims text to a
 * segment's length and stores it as hex. GetEncodedMessageHex then joins the segment hex and, for
 * framed messages, adds a length prefix, end marker and LRC, and GetEncodedMessageBytes converts
 * the result to bytes. For input, DecodeAnswer checks the LRC, strips the framing, splits on the
 * separator and writes each field's hex into the matching segment. Two static tables convert
 * between bytes and uppercase two-character hex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.Modelos.Shared.TEF
{
	public class TefDialog: BaseModel
	{
		/// <summary>
		/// Builds both 256-entry tables the first time any dialog is created, and later instances
		/// reuse them. Keys are uppercase, so 10 maps to "0A", and lowercase input makes
		/// HexStrToByteArray throw KeyNotFoundException.
		/// </summary>
		public TefDialog()
		{
			if (HexToByteIndex == null)
			{
				HexToByteIndex = new Dictionary<string, byte>();
				ByteToHexIndex = new Dictionary<byte, string>();
				for (int i = 0; i <= 255; i++)
				{
					HexToByteIndex.Add(i.ToString("X2"), (byte)i);
					ByteToHexIndex.Add((byte)i, i.ToString("X2"));
				}

			}
		}
		public TefDialogType DialogType { get; set; }

		public List<TefMessage> MyMessages { get; set; }

		private static Dictionary<string, byte> HexToByteIndex { get; set; }

		private static Dictionary<byte, string> ByteToHexIndex { get; set; }

		/// <summary>
		/// Expects one start byte, a two-byte length, the data, one end byte and the LRC. The LRC
		/// covers everything between the first and last byte, which matches what GetMessageData fed
		/// to CheckLrc. Skipping 6 hex characters at the front and 4 at the back leaves only the
		/// data.
		/// </summary>
		public virtual void DecodeAnswer(TefMessage message, byte[] answer)
		{
			if (message.MessageType == TefMessageType.Ack)
				return;

			string hexStr = ByteArrayToHexStr(answer);

			//check sum
			if (hexStr.Substring(hexStr.Length - 2, 2) != CheckLrc(hexStr.Substring(2, hexStr.Length - 4)))
				throw new Exception("Error decodificando, LRC no coincide");
			string data = hexStr.Substring(6, hexStr.Length - 10);

			string[] segments = data.Split(new[] { "1C" }, StringSplitOptions.RemoveEmptyEntries);

			for (int j = 0; j < segments.Length; j++)
			{
				var segmentData = segments[j];
				if (j == 0)
				{
					var transHeader = message.Segments.Where(x => x.SegmentType == TefSegmentType.TransportHeader).FirstOrDefault();
					transHeader.HexData = segmentData.Substring(0, transHeader.Length * 2);

					var presHeader = message.Segments.Where(x => x.SegmentType == TefSegmentType.PresentationHeader).FirstOrDefault();
					presHeader.HexData = segmentData.Substring(transHeader.Length * 2, segmentData.Length - (transHeader.Length * 2));
				}
				else
				{
					// Fields after the first are matched by their first eight hex characters (four
					// bytes) against HexDataDataType. Unmatched fields are ignored, and the stored
					// value stays hex.
					var seg = message.Segments.Where(x => x.HexDataDataType == segmentData.Substring(0, 8)).FirstOrDefault();

					if(seg !=null) 
						seg.HexData = segmentData.Substring(8, segmentData.Length - 8);
				}
			}

		}

		/// <summary>
		/// Returns the stored hex, not decoded text, so callers must convert it themselves.
		/// </summary>
		public virtual string GetSegmentValue(TefMessage message, TefSegmentType segmentType)
		{
			var segment = message.Segments.Where(x => x.SegmentType == segmentType).FirstOrDefault();
			if (segment == null)
				throw new ArgumentOutOfRangeException($"El mensaje {message.MessageType}, no contiene un segmento del tipo {segmentType}");
			return segment.HexData;
		}

		/// <summary>
		/// Matching also on DialogOrder tells apart messages of the same type, such as the acks at
		/// orders 4 and 8 in TefCompraPanSerial. Only Terminal messages are checked for unset
		/// segments.
		/// </summary>
		public string GetEncodedMessageHex(TefMessageType messageType, int order, bool humanReadable = false)
		{
			var mmsg = MyMessages.Where(x => x.MessageType == messageType && x.DialogOrder == order).FirstOrDefault();

			if (mmsg == null) throw new Exception($"El Dialogo {DialogType}, no contiene un mensaje del tipo {messageType}");

			if (mmsg.Emisor == TefMessageEmisor.Terminal)
			{
				var detailNullValuedSegs = mmsg.Segments.Where(x => x.HexData == null).Select(s => s.SegmentType.ToString()).ToList().StringListToString(false, "'", ",", false);
				if (detailNullValuedSegs.Length > 0)
					throw new Exception($"Los segmentos {detailNullValuedSegs}, del mensaje {messageType}, no tienene valor");
			}
			

			return GetMessageData(mmsg, humanReadable);
		}

		public byte[] GetEncodedMessageBytes(TefMessageType messageType, int order)
		{
			return HexStrToByteArray(GetEncodedMessageHex(messageType, order));
		}
		
		/// <summary>
		/// Picks the first message of the type, whatever its order, so in a dialog with several
		/// acks this always edits the earliest one. A missing segment type causes a
		/// NullReferenceException here.
		/// </summary>
		public void SetValue(TefMessageType msgType, TefSegmentType segmentType, string value)
		{
			var segment = MyMessages.First(x => x.MessageType == msgType)
						.Segments.Where(x => x.SegmentType == segmentType).FirstOrDefault();

			segment.HexData = HexEncode(Format(segment, value));
		}

		public void SetValue(TefMessageType msgType, TefSegmentType segment, int value)
		{
			SetValue(msgType, segment, value.ToString());
		}

		/// <summary>
		/// "G0" keeps any fractional part with the current culture's separator, and those
		/// characters count toward the segment length.
		/// </summary>
		public void SetValue(TefMessageType msgType, TefSegmentType segment, decimal value)
		{
			SetValue(msgType, segment, value.ToString("G0"));
		}

		/// <summary>
		/// The length prefix is the data byte count written as four decimal digits; for example, 35
		/// bytes give "0035", which HexStrToByteArray later sends as two bytes. Spaces inside
		/// preset hex are removed, and the newlines added in humanReadable mode are only for
		/// display.
		/// </summary>
		private string GetMessageData(TefMessage message, bool humanReadable)
		{
			string separator = humanReadable ? "\n" : "";
			string data = string.Empty;

			foreach (var segment in message.Segments)
			{
				data = data + segment.HexData.Trim().Replace(" ", "") + separator;
			}

			if (message.FormatMode == FormatMode.Plain)
				return data;
			else
			{
				var hexPackageWithLen = (data.Length / 2).ToString().PadLeft(4, '0') + data + ConstantesTEF.FinalTransmisionETX;

				var lrc = CheckLrc(hexPackageWithLen);

				return ConstantesTEF.InicioTransmisionSTX + separator + hexPackageWithLen + separator + lrc;
			}
		}

		/// <summary>
		/// XORs the byte values encoded by the hex pairs; for example, 00, 05 and 03 give 06,
		/// returned as "06".
		/// </summary>
		private string CheckLrc(string hexStr)
		{
			int LRC = 0;

			string data = GetStringFromHex(hexStr);

			for (int i = 0; i < data.Length; i++)
			{
				char unit = data[i];
				LRC ^= Convert.ToByte(unit);
			}

			return LRC.ToString("X2");
		}

		/// <summary>
		/// Converts each hex pair to one character with a code from 0 to 255. A trailing odd
		/// character is ignored.
		/// </summary>
		private string GetStringFromHex(string hexString)
		{
			string StringResult = null;
			for (int i = 0; i < hexString.Length - 1; i += 2)
			{
				StringResult += Convert.ToString(Convert.ToChar(int.Parse(hexString.Substring(i, 2), System.Globalization.NumberStyles.HexNumber)));
			}

			return StringResult;
		}


		/// <summary>
		/// BitConverter output is uppercase and, once the dashes are removed, matches the table
		/// keys. Encoding.Default decides the bytes for any non-ASCII text.
		/// </summary>
		private string HexEncode(string textToEncode)
		{
			byte[] plaintextBytes = System.Text.Encoding.Default.GetBytes(textToEncode);

			String encodedText = BitConverter.ToString(plaintextBytes);
			encodedText = encodedText.Replace("-", "");
			return encodedText;
		}
		/// <summary>
		/// Longer values keep their first Length characters, so "ABCDEFGHIJKL" in a 10-character
		/// field becomes "ABCDEFGHIJ". NoFill leaves shorter values short.
		/// </summary>
		private string Format(TefSegment segment, string value)
		{
			if (value.Length > segment.Length)
				value = value.Substring(0, segment.Length);
			else
			{
				if (segment.FillMode != Enums.FillMode.NoFill)
				{
					value = segment.FillMode == Enums.FillMode.Left
								? value.PadLeft(segment.Length, segment.FillChar)
								: value.PadRight(segment.Length, segment.FillChar);
				}
			}
			return value;
		}

		/// <summary>
		/// An odd-length string throws at the last Substring.
		/// </summary>
		public byte[] HexStrToByteArray(string str)
		{
			List<byte> bytes = new List<byte>();
			for (int i = 0; i < str.Length; i += 2)
				bytes.Add(HexToByteIndex[str.Substring(i, 2)]);
			return bytes.ToArray();
		}

		public string ByteArrayToHexStr(byte[] bytes)
		{
			string hexString = string.Empty;
			for (int i = 0; i < bytes.Length; i++)
				hexString += ByteToHexIndex[bytes[i]];
			
			return hexString;
		}

	}
}
