/*
 * Checks TEF message layouts for the card terminal. The closing and void replies must end in
 * different segments. The presentation header of a dialog's request is compared with its encoded
 * value.
 */
using System.Linq;
using EvvaRex.Modelos.Shared.TEF;
using Xunit;

namespace EvvaRex.Tests.Modelos
{
    public class TefMessagesTests
    {
        [Fact]
        public void The_closing_reply_has_its_own_layout_ending_with_the_last_transaction_id()
        {
            // Both layouts are fetched with the same first argument and emisor, so only the
            // message type differs.
            var cierre = Messages.Get(3, TefMessageEmisor.Datafono, TefMessageType.RespuestaSolicitudCierre);
            var anulacion = Messages.Get(3, TefMessageEmisor.Datafono, TefMessageType.RespuestaSolicitudAnulacion);

            Assert.Equal(TefSegmentType.IdUltimaTransaccion, cierre.Segments.Last().SegmentType);
            Assert.Equal(TefSegmentType.UsoNoDefinido90, anulacion.Segments.Last().SegmentType);
        }

        [Fact]
        public void The_void_request_carries_its_presentation_header_bytes_once_encoded()
        {
            var dialogo = new TefAnulacionCompra();
            var solicitud = dialogo.MyMessages.First(m => m.MessageType == TefMessageType.SolicitarAnulacion);

            // The header value is compared as stored in the segment, with no spaces.
            Assert.Equal("31303032303030", dialogo.GetSegmentValue(solicitud, TefSegmentType.PresentationHeader));
        }

        [Fact]
        public void Building_the_closing_dialog_leaves_the_purchase_presentation_header_alone()
        {
            var cierre = new TefCierreIntegrado();
            var compra = new TefCompraPanSerial();

            // The closing dialog is built before the purchase dialog, so anything it changed that
            // the purchase reads would alter the purchase's header. The purchase value keeps its
            // spaced form.
            Assert.Equal("31323030303030", cierre.GetSegmentValue(cierre.MyMessages[0], TefSegmentType.PresentationHeader));
            Assert.Equal("31 30 30 30 20 20 30", compra.GetSegmentValue(compra.MyMessages[0], TefSegmentType.PresentationHeader));
        }
    }
}
