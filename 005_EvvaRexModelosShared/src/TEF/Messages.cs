/*
 * Builds, once per process, a fixed catalogue of TEF message templates and hands out working
 * copies of them. The static constructor calls LoadMessages, which creates the shared MyMessages
 * list and then runs one builder per message type. Each builder creates a TefMessage with its
 * format mode and optional waiting text, appends segments in wire order through Segments.Get, and
 * adds the template to the list. Get later looks a template up by type and returns a new message
 * carrying fresh segment copies, the caller's dialog order and emisor, and the template's format
 * mode and waiting text. The list must exist before any builder appends to it, and the static
 * constructor makes sure that happens before Get reads it.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.Modelos.Shared.TEF
{
    /// <summary>
    /// Holds the message templates in one static list and serves copies by message type, so callers
    /// never build segment layouts themselves.
    /// </summary>
    public static class Messages
    {
        /// <summary>
        /// The runtime runs this static constructor once, before the first use of any static
        /// member. Get, and the two public builders, therefore always find MyMessages already
        /// created and filled.
        /// </summary>
        static Messages()
        {
            // All templates are loaded eagerly here rather than on first request, so the first
            // call to Get pays the full cost of building every segment list.
            LoadMessages();
        }

        /// <summary>
        /// Creates the list and then fills it in a fixed sequence. The sequence only sets the
        /// position of each template in the list; Get searches by type, so reordering these calls
        /// changes nothing for callers as long as each type is added once.
        /// </summary>
        private static void LoadMessages()
        {
            // Must run before the builders below, because each of them ends by appending to this
            // list; calling a builder while the list is still null would throw.
            MyMessages = new List<TefMessage>();

            // Builders that set no AwaitingMessage, such as InfoDatafono, Ack and
            // RespuestaDatafonoACompra, leave the property at whatever the TefMessage constructor
            // gives it, and Get copies that value as is.
            Presentation();
            InfoDatafono();
            Ack();
            InfoCompra();
            RespuestaDatafonoACompra();
            SolicitarAnulacion();
            RespuestaSolicitudAnulacion();
            // Last builder in the sequence; after it returns, the list holds one template for each
            // of the eight message types added here.
            RespuestaSolicitudCierreIntegrado();
        }

        /// <summary>
        /// Builds the layout for the integrated close response: two headers followed by 20
        /// separator, tag and value triples, 62 segments in all. Triple n takes orders 3n, 3n+1 and
        /// 3n+2; for example, the 20th triple uses 60 for the separator, 61 for the TipoDato91 tag
        /// and 62 for the IdUltimaTransaccion value.
        /// </summary>
        private static void RespuestaSolicitudCierreIntegrado()
        {
            // Uses the headed format like every template except Ack; the format mode chosen here
            // is the one Get later copies onto each working message of this type.
            TefMessage result = new TefMessage(TefMessageType.RespuestaSolicitudCierre, FormatMode.WithHeaderAndSufixes);
            //este mensaje depende tanto de la respuesta como de la info del datàfono, que flashea por cada dato de transacción a consultar,
            //con estos parámentros, lo agregamos a la lista para que pida un mensaje más.
            result.AwaitingMessage = "Recibiendo datos cierre";
            // Marks this template as one that can arrive more than once in a single exchange,
            // unlike the other templates, which leave this flag at its default.
            result.ManyInstances = true;
            // Names the segment type whose content decides whether another instance follows. It
            // must match a segment type actually added to this template; here it is the value tag
            // of the last triple.
            result.CheckForNextInstance = TefSegmentType.TipoDato91IdUltimaTransaccion;
            // The comparison value tied to the segment type chosen above. It is stored as a
            // literal text with spaced pairs and is not built from any other field, so a change
            // here must be made by hand and kept in the same layout.
            result.NextInstanceExistsValue = "30 30 30 30 30 30 30 30 30 30 30 31";
            // Both headers come first in every headed template, with orders 1 and 2, before any
            // data triple.
            result.AddSegment(Segments.Get(1, TefSegmentType.TransportHeader));
            result.AddSegment(Segments.Get(2, TefSegmentType.PresentationHeader));
            // Each field is sent as a separator, then the tag segment naming the data type, then
            // the value segment; the separator comes before the tag, so no separator trails the
            // last value.
            result.AddSegment(Segments.Get(3, TefSegmentType.DataSeparator));
            // The tag and value types go in pairs: each TipoDato type is followed directly by the
            // segment type holding its data, and swapping or dropping one side breaks the pairing
            // for every field after it.
            result.AddSegment(Segments.Get(4, TefSegmentType.TipoDato01CodAutorizacion));
            result.AddSegment(Segments.Get(5, TefSegmentType.CodAutorizacion));
            result.AddSegment(Segments.Get(6, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(7, TefSegmentType.TipoDato40TotalCompra));
            result.AddSegment(Segments.Get(8, TefSegmentType.TotalCompra));
            result.AddSegment(Segments.Get(9, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(10, TefSegmentType.TipoDato41Iva));
            result.AddSegment(Segments.Get(11, TefSegmentType.Iva));
            result.AddSegment(Segments.Get(12, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(13, TefSegmentType.TipoDato42NumeroCaja));
            result.AddSegment(Segments.Get(14, TefSegmentType.NumeroCaja));
            result.AddSegment(Segments.Get(15, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(16, TefSegmentType.TipoDato43NumeroRecibo));
            result.AddSegment(Segments.Get(17, TefSegmentType.NumeroRecibo));
            result.AddSegment(Segments.Get(18, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(19, TefSegmentType.TipoDato44RRN));
            result.AddSegment(Segments.Get(20, TefSegmentType.RRN));
            result.AddSegment(Segments.Get(21, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(22, TefSegmentType.TipoDato45NumeroTerminal));
            result.AddSegment(Segments.Get(23, TefSegmentType.NumeroTerminal));
            result.AddSegment(Segments.Get(24, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(25, TefSegmentType.TipoDato46FechaTransaccion));
            result.AddSegment(Segments.Get(26, TefSegmentType.FechaTransaccion));
            result.AddSegment(Segments.Get(27, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(28, TefSegmentType.TipoDato47Horatransaccion));
            result.AddSegment(Segments.Get(29, TefSegmentType.Horatransaccion));
            result.AddSegment(Segments.Get(30, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(31, TefSegmentType.TipoDato48CodigoRespuesta));
            result.AddSegment(Segments.Get(32, TefSegmentType.CodigoRespuesta));
            result.AddSegment(Segments.Get(33, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(34, TefSegmentType.TipoDato49Franquicia));
            result.AddSegment(Segments.Get(35, TefSegmentType.Franquicia));
            result.AddSegment(Segments.Get(36, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(37, TefSegmentType.TipoDato50TipoDeCuenta));
            result.AddSegment(Segments.Get(38, TefSegmentType.TipoDeCuenta));
            result.AddSegment(Segments.Get(39, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(40, TefSegmentType.TipoDato51NumeroCuotas));
            result.AddSegment(Segments.Get(41, TefSegmentType.NumeroCuotas));
            result.AddSegment(Segments.Get(42, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(43, TefSegmentType.TipoDato54Ultimos4Digtarjeta));
            result.AddSegment(Segments.Get(44, TefSegmentType.Ultimos4Digtarjeta));
            result.AddSegment(Segments.Get(45, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(46, TefSegmentType.TipoDato75BinTarjeta));
            result.AddSegment(Segments.Get(47, TefSegmentType.BinTarjeta));
            result.AddSegment(Segments.Get(48, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(49, TefSegmentType.TipoDato76FechaVenceTarjeta));
            result.AddSegment(Segments.Get(50, TefSegmentType.FechaVenceTarjeta));
            result.AddSegment(Segments.Get(51, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(52, TefSegmentType.TipoDato77CodigoUnicoComercio));
            result.AddSegment(Segments.Get(53, TefSegmentType.CodigoUnicoComercio));
            result.AddSegment(Segments.Get(54, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(55, TefSegmentType.TipoDato78DireccionComercio));
            result.AddSegment(Segments.Get(56, TefSegmentType.DireccionComercio));
            result.AddSegment(Segments.Get(57, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(58, TefSegmentType.TipoDato79Label));
            result.AddSegment(Segments.Get(59, TefSegmentType.Label));
            result.AddSegment(Segments.Get(60, TefSegmentType.DataSeparator));
            // This final pair is the one CheckForNextInstance points at. Removing or renaming it
            // would leave that check naming a segment type the template does not contain.
            result.AddSegment(Segments.Get(61, TefSegmentType.TipoDato91IdUltimaTransaccion));
            result.AddSegment(Segments.Get(62, TefSegmentType.IdUltimaTransaccion));

            // The completed template is stored as is; Get never hands out this instance, only new
            // messages built from it.
            MyMessages.Add(result);
        }

        /// <summary>
        /// Lays out the response to a void request: the same 62-segment shape as the close
        /// response, two headers plus 20 triples, but with the box number pair left out and the
        /// TipoDato89 and TipoDato90 pairs at the end instead of the last-transaction pair. It sets
        /// no multi-instance fields, so it is treated as a single message.
        /// </summary>
        private static void RespuestaSolicitudAnulacion()
        {
            // Segment orders run from 1 to 62 without gaps, so order n holds the n-th segment
            // added.
            TefMessage result = new TefMessage(TefMessageType.RespuestaSolicitudAnulacion, FormatMode.WithHeaderAndSufixes);
            // Waiting text shared with SolicitarAnulacion; Get copies it onto every working
            // message of this type.
            result.AwaitingMessage = "Esperando respuesta del datáfono.";
            result.AddSegment(Segments.Get(1, TefSegmentType.TransportHeader));
            result.AddSegment(Segments.Get(2, TefSegmentType.PresentationHeader));
            result.AddSegment(Segments.Get(3, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(4, TefSegmentType.TipoDato01CodAutorizacion));
            result.AddSegment(Segments.Get(5, TefSegmentType.CodAutorizacion));
            result.AddSegment(Segments.Get(6, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(7, TefSegmentType.TipoDato40TotalCompra));
            result.AddSegment(Segments.Get(8, TefSegmentType.TotalCompra));
            result.AddSegment(Segments.Get(9, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(10, TefSegmentType.TipoDato41Iva));
            result.AddSegment(Segments.Get(11, TefSegmentType.Iva));
            result.AddSegment(Segments.Get(12, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(13, TefSegmentType.TipoDato43NumeroRecibo));
            result.AddSegment(Segments.Get(14, TefSegmentType.NumeroRecibo));
            result.AddSegment(Segments.Get(15, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(16, TefSegmentType.TipoDato44RRN));
            result.AddSegment(Segments.Get(17, TefSegmentType.RRN));
            result.AddSegment(Segments.Get(18, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(19, TefSegmentType.TipoDato45NumeroTerminal));
            result.AddSegment(Segments.Get(20, TefSegmentType.NumeroTerminal));
            result.AddSegment(Segments.Get(21, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(22, TefSegmentType.TipoDato46FechaTransaccion));
            result.AddSegment(Segments.Get(23, TefSegmentType.FechaTransaccion));
            result.AddSegment(Segments.Get(24, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(25, TefSegmentType.TipoDato47Horatransaccion));
            result.AddSegment(Segments.Get(26, TefSegmentType.Horatransaccion));
            result.AddSegment(Segments.Get(27, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(28, TefSegmentType.TipoDato48CodigoRespuesta));
            result.AddSegment(Segments.Get(29, TefSegmentType.CodigoRespuesta));
            result.AddSegment(Segments.Get(30, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(31, TefSegmentType.TipoDato49Franquicia));
            result.AddSegment(Segments.Get(32, TefSegmentType.Franquicia));
            result.AddSegment(Segments.Get(33, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(34, TefSegmentType.TipoDato50TipoDeCuenta));
            result.AddSegment(Segments.Get(35, TefSegmentType.TipoDeCuenta));
            result.AddSegment(Segments.Get(36, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(37, TefSegmentType.TipoDato51NumeroCuotas));
            result.AddSegment(Segments.Get(38, TefSegmentType.NumeroCuotas));
            result.AddSegment(Segments.Get(39, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(40, TefSegmentType.TipoDato54Ultimos4Digtarjeta));
            result.AddSegment(Segments.Get(41, TefSegmentType.Ultimos4Digtarjeta));
            result.AddSegment(Segments.Get(42, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(43, TefSegmentType.TipoDato75BinTarjeta));
            result.AddSegment(Segments.Get(44, TefSegmentType.BinTarjeta));
            result.AddSegment(Segments.Get(45, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(46, TefSegmentType.TipoDato76FechaVenceTarjeta));
            result.AddSegment(Segments.Get(47, TefSegmentType.FechaVenceTarjeta));
            result.AddSegment(Segments.Get(48, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(49, TefSegmentType.TipoDato77CodigoUnicoComercio));
            result.AddSegment(Segments.Get(50, TefSegmentType.CodigoUnicoComercio));
            result.AddSegment(Segments.Get(51, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(52, TefSegmentType.TipoDato78DireccionComercio));
            result.AddSegment(Segments.Get(53, TefSegmentType.DireccionComercio));
            result.AddSegment(Segments.Get(54, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(55, TefSegmentType.TipoDato79Label));
            result.AddSegment(Segments.Get(56, TefSegmentType.Label));
            result.AddSegment(Segments.Get(57, TefSegmentType.DataSeparator));
            // The last two triples carry the TipoDato89 and TipoDato90 types with their matching
            // value segments, closing the layout at order 62.
            result.AddSegment(Segments.Get(58, TefSegmentType.TipoDato89UsoNoDefinido));
            result.AddSegment(Segments.Get(59, TefSegmentType.UsoNoDefinido89));
            result.AddSegment(Segments.Get(60, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(61, TefSegmentType.TipoDato90UsoNoDefinido));
            result.AddSegment(Segments.Get(62, TefSegmentType.UsoNoDefinido90));

            MyMessages.Add(result);
        }

        /// <summary>
        /// Builds the void request: two headers and six triples, 20 segments. Unlike most builders
        /// it is public, so a call from outside appends a second SolicitarAnulacion template; Get
        /// takes the first match by type, so the one loaded at startup keeps being returned.
        /// </summary>
        public static void SolicitarAnulacion()
        {
            // Headed format, like the other request and response templates.
            TefMessage result = new TefMessage(TefMessageType.SolicitarAnulacion, FormatMode.WithHeaderAndSufixes);
            result.AwaitingMessage = "Esperando respuesta del datáfono.";
            result.AddSegment(Segments.Get(1, TefSegmentType.TransportHeader));
            result.AddSegment(Segments.Get(2, TefSegmentType.PresentationHeader));
            result.AddSegment(Segments.Get(3, TefSegmentType.DataSeparator));
            // The request starts with the box number and receipt number pairs at orders 4–5 and
            // 7–8, followed by transaction number, cashier identification and the TipoDato87 and
            // TipoDato88 pairs.
            result.AddSegment(Segments.Get(4, TefSegmentType.TipoDato42NumeroCaja));
            result.AddSegment(Segments.Get(5, TefSegmentType.NumeroCaja));
            result.AddSegment(Segments.Get(6, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(7, TefSegmentType.TipoDato43NumeroRecibo));
            result.AddSegment(Segments.Get(8, TefSegmentType.NumeroRecibo));
            result.AddSegment(Segments.Get(9, TefSegmentType.DataSeparator));
            // Same TipoDato53 tag and NumeroTransaccion value pair as in InfoCompra, so both
            // requests carry the transaction number in the same tag and value form.
            result.AddSegment(Segments.Get(10, TefSegmentType.TipoDato53NumTransaccion));
            result.AddSegment(Segments.Get(11, TefSegmentType.NumeroTransaccion));
            result.AddSegment(Segments.Get(12, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(13, TefSegmentType.TipoDato83IdCajero));
            result.AddSegment(Segments.Get(14, TefSegmentType.IdentificacionCajero));
            result.AddSegment(Segments.Get(15, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(16, TefSegmentType.TipoDato87UsoNoDefinido));
            result.AddSegment(Segments.Get(17, TefSegmentType.UsoNoDefinido87));
            result.AddSegment(Segments.Get(18, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(19, TefSegmentType.TipoDato88UsoNoDefinido));
            result.AddSegment(Segments.Get(20, TefSegmentType.UsoNoDefinido88));

            MyMessages.Add(result);
        }

        /// <summary>
        /// The smallest headed template: only the two headers, with no separator or data triple
        /// after them.
        /// </summary>
        private static void Presentation()
        {
            // Headed format, so this message is framed the same way as the data-carrying templates
            // even though it holds no fields.
            TefMessage result = new TefMessage(TefMessageType.Presentation, FormatMode.WithHeaderAndSufixes);
            // Longest waiting text in the catalogue; Get copies it onto every Presentation message
            // it returns.
            result.AwaitingMessage = "Por Favor Inserta, desliza o acerca la tarjeta. O usa tu teléfono para leer el código QR";
            result.AddSegment(Segments.Get(1, TefSegmentType.TransportHeader));
            result.AddSegment(Segments.Get(2, TefSegmentType.PresentationHeader));

            MyMessages.Add(result);
        }

        /// <summary>
        /// Builds the terminal info layout: two headers, then a separator with the PAN tag and
        /// value, then a second separator with the serial tag and value, eight segments in all.
        /// </summary>
        private static void InfoDatafono()
        {
            TefMessage result = new TefMessage(TefMessageType.InfoDatafono, FormatMode.WithHeaderAndSufixes);
            result.AddSegment(Segments.Get(1, TefSegmentType.TransportHeader));
            result.AddSegment(Segments.Get(2, TefSegmentType.PresentationHeader));
            result.AddSegment(Segments.Get(3, TefSegmentType.DataSeparator));
            // The PAN pair takes orders 4 and 5, following the same triple pattern as the other
            // templates.
            result.AddSegment(Segments.Get(4, TefSegmentType.TipoDato95Pan));
            result.AddSegment(Segments.Get(5, TefSegmentType.Pan));
            result.AddSegment(Segments.Get(6, TefSegmentType.DataSeparator));
            // The serial pair is passed orders 4 and 5 again, so after a Get both the PAN pair and
            // the serial pair carry those orders; anything that looks segments up by order rather
            // than by position or type sees two candidates for each.
            result.AddSegment(Segments.Get(4, TefSegmentType.TipoDato96Serial));
            result.AddSegment(Segments.Get(5, TefSegmentType.Serial));

            MyMessages.Add(result);
        }

        /// <summary>
        /// The only template without headers: a single Ack segment.
        /// </summary>
        private static void Ack()
        {
            // Plain format; Get copies this mode onto the result, replacing the headed mode it
            // passes to the constructor, so Ack messages stay plain.
            TefMessage result = new TefMessage(TefMessageType.Ack, FormatMode.Plain);
            // Order 1 is the only order used; there are no separators or tags around it.
            result.AddSegment(Segments.Get(1, TefSegmentType.Ack));

            MyMessages.Add(result);
        }

        /// <summary>
        /// Builds the purchase request: two headers and eight triples, 26 segments, ordered from
        /// total, VAT and box number through transaction number, tip or change, consumption tax,
        /// cashier identification and the TipoDato84 pair.
        /// </summary>
        private static void InfoCompra()
        {
            // Headed format; the waiting text set next is copied by Get onto every purchase
            // request it hands out.
            TefMessage result = new TefMessage(TefMessageType.InfoCompra, FormatMode.WithHeaderAndSufixes);
            result.AwaitingMessage = "Esperando el datáfono.";
            result.AddSegment(Segments.Get(1, TefSegmentType.TransportHeader));
            result.AddSegment(Segments.Get(2, TefSegmentType.PresentationHeader));
            result.AddSegment(Segments.Get(3, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(4, TefSegmentType.TipoDato40TotalCompra));
            result.AddSegment(Segments.Get(5, TefSegmentType.TotalCompra));
            result.AddSegment(Segments.Get(6, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(7, TefSegmentType.TipoDato41Iva));
            result.AddSegment(Segments.Get(8, TefSegmentType.Iva));
            result.AddSegment(Segments.Get(9, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(10, TefSegmentType.TipoDato42NumeroCaja));
            result.AddSegment(Segments.Get(11, TefSegmentType.NumeroCaja));
            result.AddSegment(Segments.Get(12, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(13, TefSegmentType.TipoDato53NumTransaccion));
            result.AddSegment(Segments.Get(14, TefSegmentType.NumeroTransaccion));
            result.AddSegment(Segments.Get(15, TefSegmentType.DataSeparator));
            // Tip or change and the consumption tax are the two pairs this request carries that
            // the other templates do not.
            result.AddSegment(Segments.Get(16, TefSegmentType.TipoDato81PropinaCambio));
            result.AddSegment(Segments.Get(17, TefSegmentType.PropinaCambio));
            result.AddSegment(Segments.Get(18, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(19, TefSegmentType.TipoDato82IacImpConsumo));
            result.AddSegment(Segments.Get(20, TefSegmentType.IacImpConsumo));
            result.AddSegment(Segments.Get(21, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(22, TefSegmentType.TipoDato83IdCajero));
            result.AddSegment(Segments.Get(23, TefSegmentType.IdentificacionCajero));
            result.AddSegment(Segments.Get(24, TefSegmentType.DataSeparator));
            // Closes the request with the TipoDato84 pair at orders 25 and 26.
            result.AddSegment(Segments.Get(25, TefSegmentType.TipoDato84UsoNoDefinido));
            result.AddSegment(Segments.Get(26, TefSegmentType.UsoNoDefinido84));

            MyMessages.Add(result);
        }

        /// <summary>
        /// Builds the terminal's response to a purchase: 65 segments, the two headers plus 21
        /// triples, ending with the TipoDato85 and TipoDato86 pairs. It is public, so calling it
        /// again appends another template of this type, which Get ignores because it takes the
        /// first match.
        /// </summary>
        public static void RespuestaDatafonoACompra()
        {
            // No AwaitingMessage is set here, so messages from Get for this type carry the
            // constructor's default for that property.
            TefMessage result = new TefMessage(TefMessageType.RespuestaDatafonoACompra, FormatMode.WithHeaderAndSufixes);
            result.AddSegment(Segments.Get(1, TefSegmentType.TransportHeader));
            result.AddSegment(Segments.Get(2, TefSegmentType.PresentationHeader));
            result.AddSegment(Segments.Get(3, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(4, TefSegmentType.TipoDato01CodAutorizacion));
            result.AddSegment(Segments.Get(5, TefSegmentType.CodAutorizacion));
            result.AddSegment(Segments.Get(6, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(7, TefSegmentType.TipoDato40TotalCompra));
            result.AddSegment(Segments.Get(8, TefSegmentType.TotalCompra));
            result.AddSegment(Segments.Get(8, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(9, TefSegmentType.TipoDato41Iva));
            result.AddSegment(Segments.Get(10, TefSegmentType.Iva));
            result.AddSegment(Segments.Get(10, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(11, TefSegmentType.TipoDato42NumeroCaja));
            result.AddSegment(Segments.Get(12, TefSegmentType.NumeroCaja));
            result.AddSegment(Segments.Get(13, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(14, TefSegmentType.TipoDato43NumeroRecibo));
            result.AddSegment(Segments.Get(15, TefSegmentType.NumeroRecibo));
            result.AddSegment(Segments.Get(16, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(17, TefSegmentType.TipoDato44RRN));
            result.AddSegment(Segments.Get(18, TefSegmentType.RRN));
            result.AddSegment(Segments.Get(19, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(20, TefSegmentType.TipoDato45NumeroTerminal));
            result.AddSegment(Segments.Get(21, TefSegmentType.NumeroTerminal));
            result.AddSegment(Segments.Get(22, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(23, TefSegmentType.TipoDato46FechaTransaccion));
            result.AddSegment(Segments.Get(24, TefSegmentType.FechaTransaccion));
            result.AddSegment(Segments.Get(25, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(26, TefSegmentType.TipoDato47Horatransaccion));
            result.AddSegment(Segments.Get(27, TefSegmentType.Horatransaccion));
            result.AddSegment(Segments.Get(28, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(29, TefSegmentType.TipoDato48CodigoRespuesta));
            result.AddSegment(Segments.Get(30, TefSegmentType.CodigoRespuesta));
            result.AddSegment(Segments.Get(31, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(32, TefSegmentType.TipoDato49Franquicia));
            result.AddSegment(Segments.Get(33, TefSegmentType.Franquicia));
            result.AddSegment(Segments.Get(34, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(35, TefSegmentType.TipoDato50TipoDeCuenta));
            result.AddSegment(Segments.Get(36, TefSegmentType.TipoDeCuenta));
            result.AddSegment(Segments.Get(37, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(38, TefSegmentType.TipoDato51NumeroCuotas));
            result.AddSegment(Segments.Get(39, TefSegmentType.NumeroCuotas));
            result.AddSegment(Segments.Get(40, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(41, TefSegmentType.TipoDato54Ultimos4Digtarjeta));
            result.AddSegment(Segments.Get(42, TefSegmentType.Ultimos4Digtarjeta));
            result.AddSegment(Segments.Get(43, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(44, TefSegmentType.TipoDato75BinTarjeta));
            result.AddSegment(Segments.Get(45, TefSegmentType.BinTarjeta));
            result.AddSegment(Segments.Get(46, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(47, TefSegmentType.TipoDato76FechaVenceTarjeta));
            result.AddSegment(Segments.Get(48, TefSegmentType.FechaVenceTarjeta));
            result.AddSegment(Segments.Get(49, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(50, TefSegmentType.TipoDato77CodigoUnicoComercio));
            result.AddSegment(Segments.Get(51, TefSegmentType.CodigoUnicoComercio));
            result.AddSegment(Segments.Get(52, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(53, TefSegmentType.TipoDato78DireccionComercio));
            result.AddSegment(Segments.Get(54, TefSegmentType.DireccionComercio));
            result.AddSegment(Segments.Get(55, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(56, TefSegmentType.TipoDato79Label));
            result.AddSegment(Segments.Get(57, TefSegmentType.Label));
            result.AddSegment(Segments.Get(58, TefSegmentType.DataSeparator));
            // The last two triples hold the TipoDato85 and TipoDato86 pairs, ending at order 63
            // though 65 segments were added.
            result.AddSegment(Segments.Get(59, TefSegmentType.TipoDato85UsoNoDefinido));
            result.AddSegment(Segments.Get(60, TefSegmentType.UsoNoDefinido85));
            result.AddSegment(Segments.Get(61, TefSegmentType.DataSeparator));
            result.AddSegment(Segments.Get(62, TefSegmentType.TipoDato86UsoNoDefinido));
            result.AddSegment(Segments.Get(63, TefSegmentType.UsoNoDefinido86));

            // Appended last among the purchase templates; position in the list does not affect
            // lookups, which go by type.
            MyMessages.Add(result);
        }

        /// <summary>
        /// The shared catalogue, created and filled by LoadMessages and appended to by the two
        /// public builders; Get reads it and never changes it.
        /// </summary>
        private static List<TefMessage> MyMessages { get; set; }

        /// <summary>
        /// Obtenemos un mensaje de la lista harcodeada.
        /// </summary>
        public static TefMessage Get(int order, TefMessageEmisor emisor, TefMessageType type)
        {
            // Takes the first template whose MessageType equals the requested type. With one
            // template per type, that is the one loaded at startup. When no template has that
            // type, aux is null and the next line throws a NullReferenceException, so every type
            // requested must be one of the eight loaded here.
            var aux = MyMessages.Where(x => x.MessageType == type).FirstOrDefault();
            // A new TefMessage is made for every call, so DialogOrder and Emisor set for one
            // exchange do not touch the stored template. Its segments are fresh copies of the
            // template's, so values set or decoded in one dialog do not reach the template or
            // another dialog. The format mode passed to the constructor is replaced by the
            // template's own, so the Ack template keeps its plain format.
            TefMessage result = new TefMessage(aux.MessageType, FormatMode.WithHeaderAndSufixes) { Segments = aux.Segments.Select(s => Segments.Get(s.Order, s.SegmentType)).ToList(), DialogOrder = order, Emisor = emisor, FormatMode = aux.FormatMode , AwaitingMessage=aux.AwaitingMessage};
            // The caller owns the returned message and may fill or read its segments without
            // touching the stored template or any other copy handed out earlier.
            return result;
        }


    }
}
