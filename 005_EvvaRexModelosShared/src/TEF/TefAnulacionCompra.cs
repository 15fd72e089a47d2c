/*
 * Defines a purchase-void dialog of four messages in the order terminal request, datafono ack,
 * datafono response and terminal ack. GetEncodedMessageHex picks a message by type together with
 * its DialogOrder of 1 to 4.
 */
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.TEF
{
	public class TefAnulacionCompra : TefDialog
	{
		public TefAnulacionCompra() : base()
		{
			DialogType = TefDialogType.AnulacionCompra;

			MyMessages = new List<TefMessage>
			{
				Messages.Get(1, TefMessageEmisor.Terminal, TefMessageType.SolicitarAnulacion),    
				Messages.Get(2, TefMessageEmisor.Datafono, TefMessageType.Ack),           
				Messages.Get(3, TefMessageEmisor.Datafono, TefMessageType.RespuestaSolicitudAnulacion),    
				Messages.Get(4, TefMessageEmisor.Terminal, TefMessageType.Ack)
			};
			// Replaces the default presentation header of the request; SetValue hex-encodes this text.
			this.SetValue(TefMessageType.SolicitarAnulacion, TefSegmentType.PresentationHeader, "1002000");
		}
	}
}
