/*
 * Sets up the integrated close dialog: the terminal sends a presentation message, the datafono
 * acks it and answers with the close response, and the terminal acks that.
 */
using EvvaRex.Modelos.Shared.Enums;
using SQLite;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.TEF
{
	public class TefCierreIntegrado : TefDialog
	{
		 public TefCierreIntegrado() : base()
        {
            DialogType = TefDialogType.CierreIntegrado;

            MyMessages = new List<TefMessage>
            {
                Messages.Get(1, TefMessageEmisor.Terminal, TefMessageType.Presentation),
                Messages.Get(2, TefMessageEmisor.Datafono, TefMessageType.Ack),
                Messages.Get(3, TefMessageEmisor.Datafono, TefMessageType.RespuestaSolicitudCierre),    
                Messages.Get(4, TefMessageEmisor.Terminal, TefMessageType.Ack)

            };
            
            // SetValue pads or trims "1200000" to the seven-character presentation header and
            // hex-encodes it. It changes only the first Presentation message in this dialog.
            this.SetValue(TefMessageType.Presentation, TefSegmentType.PresentationHeader, "1200000");
            
        }
	}
}
