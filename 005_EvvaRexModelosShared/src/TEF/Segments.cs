/*
 * Builds one shared table of template segments for the TEF wire format and hands out fresh copies
 * of them. Each template holds a segment type, a fixed length in characters, optional preset hex
 * data, and the fill mode and character that Format uses to pad values. Most data fields come in
 * pairs: a four-byte marker segment with preset hex, then a value segment whose hex starts null
 * and is tied to that marker. Get finds a template by type and returns a new segment carrying the
 * caller's order, so the template itself is left unchanged.
 */
using EvvaRex.Modelos.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.Modelos.Shared.TEF
{
	public static class Segments
	{
		/// <summary>
		/// Runs LoadSegments before MySegments or Get is first used, so the first read already sees
		/// the full table.
		/// </summary>
		static Segments()
		{
			LoadSegments();
		}
		/// <summary>
		/// Public and settable, so replacing or editing this list changes what every later Get
		/// returns. Lookups take the first entry of a type, so a second entry with the same type
		/// would never be returned.
		/// </summary>
		public static List<TefSegment> MySegments { get; set; }

		/// <summary>
		/// An entry's position here has no effect on output, because GetMessageData writes a
		/// message's segments in the order of that message's own list.
		/// </summary>
		private static void LoadSegments()
		{
			MySegments = new List<TefSegment>();

			//01 temporal
			MySegments.Add(new TefSegment(TefSegmentType.TransportHeader,         10, "36 30 30 30 30 30 30 30 30 30", FillMode.Left, '0'));
			// DecodeAnswer takes the transport header as its Length times two hex characters (10
			// gives 20) of the first field and treats the rest of that field as the presentation
			// header. The length 7 therefore only shapes outgoing values, such as the
			// seven-character headers that TefAnulacionCompra and TefCierreIntegrado set.
			MySegments.Add(new TefSegment(TefSegmentType.PresentationHeader,       7, "31 30 30 30 20 20 30", FillMode.Left, '0'));
			// This preset must stay equal to the "1C" text that DecodeAnswer splits on, or encoded
			// and decoded field boundaries would no longer agree.
			MySegments.Add(new TefSegment(TefSegmentType.DataSeparator,            1, "1C", FillMode.Left, '0'));

			// Ack's preset hex comes from a shared constant. DecodeAnswer returns at once for Ack
			// messages, so this segment is only written and never parsed.
			MySegments.Add(new TefSegment(TefSegmentType.Ack,                      1, ConstantesTEF.ACK, FillMode.Left, '0'));

			//02 tarjeta
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato95Pan,            4, "39 35 00 13", FillMode.Left, '0'));
			// Value segments start with null hex and name their marker type as the fourth
			// argument. GetEncodedMessageHex rejects a Terminal message with any null segment, so
			// each value must be set through SetValue first. Pan is 19 characters and left-padded
			// with '0': a 16-character value gains three leading zeros, and a 20-character value
			// is cut to its first 19.
			MySegments.Add(new TefSegment(TefSegmentType.Pan,                     19, null, TefSegmentType.TipoDato95Pan, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato96Serial,         4, "39 36 00 13", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.Serial,                  19, null, TefSegmentType.TipoDato96Serial, FillMode.Left, '0'));


			MySegments.Add(new TefSegment(TefSegmentType.TipoDato40TotalCompra,    4, "34 30 00 0C", FillMode.Left, '0'));
			// SetValue(decimal) writes 15000m as "15000", which Format pads to "000000015000"
			// before hex encoding, giving 24 hex characters for this 12-character field.
			MySegments.Add(new TefSegment(TefSegmentType.TotalCompra,              12, null, TefSegmentType.TipoDato40TotalCompra, FillMode.Left, '0'));

			MySegments.Add(new TefSegment(TefSegmentType.TipoDato41Iva,            4, "34 31 00 0C", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.Iva,                      12, null, TefSegmentType.TipoDato41Iva, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato42NumeroCaja,     4, "34 32 00 0A", FillMode.Left, '0'));
			// Right fill with spaces pads at the end, so "12" becomes "12" followed by eight
			// spaces. The same applies to every value segment here that is declared with
			// FillMode.Right.
			MySegments.Add(new TefSegment(TefSegmentType.NumeroCaja,               10, null, TefSegmentType.TipoDato42NumeroCaja, FillMode.Right, ' '));

			MySegments.Add(new TefSegment(TefSegmentType.TipoDato53NumTransaccion, 4, "35 33 00 0A", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.NumeroTransaccion,        10, null, TefSegmentType.TipoDato53NumTransaccion, FillMode.Right, ' '));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato81PropinaCambio,  4, "38 31 00 0C", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.PropinaCambio,            12, null, TefSegmentType.TipoDato81PropinaCambio, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato82IacImpConsumo,  4, "38 32 00 0C", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.IacImpConsumo,            12, null ,TefSegmentType.TipoDato82IacImpConsumo, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato83IdCajero,       4, "38 33 00 0C", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.IdentificacionCajero,     12, null, TefSegmentType.TipoDato83IdCajero, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato01CodAutorizacion,4, "30 31 00 06", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.CodAutorizacion,          6, null, TefSegmentType.TipoDato01CodAutorizacion, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato43NumeroRecibo,   4, "34 33 00 06", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.NumeroRecibo,             6, null, TefSegmentType.TipoDato43NumeroRecibo, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato44RRN,            4, "34 34 00 06", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.RRN,                      6, null, TefSegmentType.TipoDato44RRN, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato45NumeroTerminal, 4, "34 35 00 08", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.NumeroTerminal,           8, null, TefSegmentType.TipoDato45NumeroTerminal, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato46FechaTransaccion,4, "34 36 00 06", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.FechaTransaccion,         6, null, TefSegmentType.TipoDato46FechaTransaccion, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato47Horatransaccion,4, "34 37 00 04", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.Horatransaccion,          4, null, TefSegmentType.TipoDato47Horatransaccion, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato48CodigoRespuesta,4, "34 38 00 02", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.CodigoRespuesta,          2, null, TefSegmentType.TipoDato48CodigoRespuesta, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato49Franquicia,     4, "34 39 00 0A", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.Franquicia,              10, null, TefSegmentType.TipoDato49Franquicia, FillMode.Right, ' '));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato50TipoDeCuenta,   4, "35 30 00 02", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDeCuenta,             2, null, TefSegmentType.TipoDato50TipoDeCuenta, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato51NumeroCuotas,   4, "35 31 00 02", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.NumeroCuotas,             2, null, TefSegmentType.TipoDato51NumeroCuotas, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato54Ultimos4Digtarjeta,4, "35 34 00 04", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.Ultimos4Digtarjeta,       4, null, TefSegmentType.TipoDato54Ultimos4Digtarjeta, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato75BinTarjeta,     4, "37 35 00 06", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.BinTarjeta,               6, null, TefSegmentType.TipoDato75BinTarjeta, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato76FechaVenceTarjeta, 4, "37 36 00 04", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.FechaVenceTarjeta,        4, null, TefSegmentType.TipoDato76FechaVenceTarjeta, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato77CodigoUnicoComercio,4,"37 37 00 17", FillMode.Left, '0'));
			// At 23 characters, this and DireccionComercio are the widest value segments. Format
			// cuts longer text to its first 23 characters.
			MySegments.Add(new TefSegment(TefSegmentType.CodigoUnicoComercio,     23, null, TefSegmentType.TipoDato77CodigoUnicoComercio, FillMode.Right, ' '));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato78DireccionComercio,4, "37 38 00 17", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.DireccionComercio,       23, null, TefSegmentType.TipoDato78DireccionComercio, FillMode.Right, ' '));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato79Label,          4, "37 39 00 02", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.Label,                    2, null,TefSegmentType.TipoDato79Label, FillMode.Left, '0'));

			MySegments.Add(new TefSegment(TefSegmentType.TipoDato84UsoNoDefinido,  4, "38 34 00 0C", FillMode.Left, '0'));
			// Unlike most value segments, this one has preset hex, so a Terminal message that
			// holds it passes the null check without a SetValue call. The same holds for 87, 89,
			// 90 and IdUltimaTransaccion, while 85, 86 and 88 start null. A SetValue call replaces
			// the preset.
			MySegments.Add(new TefSegment(TefSegmentType.UsoNoDefinido84, 12, "30 30 30 30 30 30 30 30 30 30 30 30", TefSegmentType.TipoDato84UsoNoDefinido, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato85UsoNoDefinido,  4, "38 35 00 0C", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.UsoNoDefinido85,          12, null, TefSegmentType.TipoDato85UsoNoDefinido, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato86UsoNoDefinido,  4, "38 36 00 0C", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.UsoNoDefinido86,          12, null, TefSegmentType.TipoDato86UsoNoDefinido, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato87UsoNoDefinido,  4, "38 37 00 0C", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.UsoNoDefinido87, 12, "20 20 20 20 20 20 20 20 20 20 20 20", TefSegmentType.TipoDato87UsoNoDefinido,  FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato88UsoNoDefinido,  4, "38 38 00 0C", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.UsoNoDefinido88,          12, null, TefSegmentType.TipoDato88UsoNoDefinido, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato89UsoNoDefinido,  4, "38 39 00 0C", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.UsoNoDefinido89, 12, "30 30 30 30 30 30 30 30 30 30 30 30", TefSegmentType.TipoDato89UsoNoDefinido, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato90UsoNoDefinido,  4, "39 30 00 0C", FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.UsoNoDefinido90, 12, "30 30 30 30 30 30 30 30 30 30 30 30", TefSegmentType.TipoDato90UsoNoDefinido, FillMode.Left, '0'));
			MySegments.Add(new TefSegment(TefSegmentType.TipoDato91IdUltimaTransaccion,4,"39 31 00 0C", FillMode.Left, '0'));
			// DecodeAnswer overwrites this preset when an answer carries a field whose first four
			// bytes equal this segment's HexDataDataType.
			MySegments.Add(new TefSegment(TefSegmentType.IdUltimaTransaccion, 12, "30 30 30 30 30 30 30 30 30 30 30 30", TefSegmentType.TipoDato91IdUltimaTransaccion, FillMode.Left, '0'));

		}

		/// <summary>
		/// Looks up the template by type. An unknown type makes FirstOrDefault return null, and the
		/// next line then throws NullReferenceException. For example, Get(3, TefSegmentType.Pan)
		/// yields a new 19-character Pan segment with Order 3 and null hex.
		/// </summary>
		public static TefSegment Get(int orden, TefSegmentType type)
		{
			var segTemplate = MySegments.Where(x => x.SegmentType == type).FirstOrDefault();
			// HexDataDataType is copied in the initializer because the five-argument constructor
			// call carries no marker. Without it, DecodeAnswer could not match incoming fields to
			// this copy.
			var seg = new TefSegment(segTemplate.SegmentType, segTemplate.Length, segTemplate.HexData, segTemplate.FillMode, segTemplate.FillChar) 
			{ 
				HexDataDataType = segTemplate.HexDataDataType,
				Order = orden	
			}; 
			return seg;
		}
	}
}
