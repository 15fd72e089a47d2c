/*
 * Defines an eight-message card purchase in which each message from one side is followed by an ack
 * from the other. The terminal presents, the datafono sends its info, the terminal sends the
 * purchase info, and the datafono replies. Nothing is preset here, so the caller must fill every
 * null value segment of the terminal messages through SetValue before encoding them, or
 * GetEncodedMessageHex throws.
 */
using System.Collections.Generic;

using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.TEF
{
	public class TefCompraPanSerial : TefDialog
	{
		public TefCompraPanSerial() : base()
        {
            DialogType = TefDialogType.CompraConTarjeta;

            MyMessages = new List<TefMessage>
            {
                Messages.Get(1, TefMessageEmisor.Terminal, TefMessageType.Presentation),
                Messages.Get(2, TefMessageEmisor.Datafono, TefMessageType.Ack),
                Messages.Get(3, TefMessageEmisor.Datafono, TefMessageType.InfoDatafono),
                Messages.Get(4, TefMessageEmisor.Terminal, TefMessageType.Ack),
                Messages.Get(5, TefMessageEmisor.Terminal, TefMessageType.InfoCompra),
                Messages.Get(6, TefMessageEmisor.Datafono, TefMessageType.Ack),
                Messages.Get(7, TefMessageEmisor.Datafono, TefMessageType.RespuestaDatafonoACompra),
                Messages.Get(8, TefMessageEmisor.Terminal, TefMessageType.Ack)
            };

		}
	}
}
