/*
 * Gathers the fixed values used to build electronic invoice XML: UBL version, MIME type, encoding,
 * UUID algorithm labels, status and response codes, and item identification schemes. Const members
 * are inlined where they are used. The static fields and the contingency list are filled once by
 * the static constructor and shared by every caller, so reassigning them changes them everywhere.
 * The five event properties build a new Evento on each read, so a caller can edit the one it gets
 * without touching anyone else's. Evento and StandardItemIdentification are plain holders of codes
 * and names.
 */
using EvvaRex.Modelos.Shared.Helpers;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.FACE
{
    public static class Dian
    {
        public const string UblVersion = "UBL 2.1";
        public const string schemeDataURI = "http://www.dian.gov.co";
        public const string MimeCode = "text/xml";
        public const string EncodingCode = "UTF-8";
        public const string ValidatorId = "Unidad Especial Dirección de Impuestos y Aduanas Nacionales";

        public const string UUIDAlgoritm = "CUFE-SHA384";
        public const string UUIDAlgoritmCUDE = "CUDE-SHA384";
        public const string UUIDAlgoritmDocSoporte = "CUDS-SHA384";

        public const string StatusCodeOk = "00";
        public const string StatusCodeDocSetNotInDian = "66";

        public const string DocumentoAceptado = "0000";

        /// <summary>
        /// Settable and shared: code that replaces or edits this list changes the codes seen by
        /// every later caller. The static constructor starts it with two entries.
        /// </summary>
        public static List<string> StatusCodesContingenciaDian { get; set; }

        public const string SchemeNameNit = "31";
        public const string ProfileIdFactura = "Factura Electrónica de Venta";
        public const string CustomizationIdAppResponse = "1";

        public static StandardItemIdentification EstandardIdentificationUNSPSC;
        public static StandardItemIdentification EstandardIdentificationGTIN;
        public static StandardItemIdentification EstandardIdentificationAranceles;
        public static StandardItemIdentification EstandardIdentificationAdopcion;

        /// <summary>
        /// Runs once, before the first use of a non-const static member. Const members such as
        /// StatusCodeOk are compiled into callers and do not trigger it.
        /// </summary>
        static Dian()
        {
            EstandardIdentificationUNSPSC = new StandardItemIdentification("001", "UNSPSC", "10");
            EstandardIdentificationGTIN = new StandardItemIdentification("010", "GTIN", "9");
            EstandardIdentificationAranceles = new StandardItemIdentification("020", "Partida Arancelarias", "195");
            // This is the only one of the four schemes with an empty agency id.
            EstandardIdentificationAdopcion = new StandardItemIdentification("999", "Estándar de adopción del contribuyente", "");
            StatusCodesContingenciaDian = new List<string>() { "500", "503" };
        }

        /// <summary>
        /// Returns a fresh instance on each get, so two reads are never the same object.
        /// </summary>
        public static Evento AcuseRecibo
        {
            get { return new Evento("030", "Acuse de recibo", "Acuse de recibo de Factura Electrónica de Venta"); }
        }

        public static Evento Reclamo
        {
            get { return new Evento("031", "Reclamo de la Factura Electrónica de Venta"); }
        }

        public static Evento RecepcionBienes
        {
            get { return new Evento("032", "Recibo del bien y/o prestación del servicio"); }
        }

        public static Evento AceptacionExpresa
        {
            get { return new Evento("033", "Aceptación expresa"); }
        }

        public static Evento AceptacionTacita
        {
            get { return new Evento("034", "Aceptación Tácita"); }
        }
    }

    public class Evento
    {
        /// <summary>
        /// With no description given, the event name is copied into EventDescription, so Reclamo
        /// has the same name and description.
        /// </summary>
        public Evento(string responseCode, string eventName)
        {
            ResponseCode = responseCode;
            EventName = eventName;
            EventDescription = eventName;
        }

        public Evento(string responseCode, string eventName, string eventDescription)
        {
            ResponseCode = responseCode;
            EventName = eventName;
            EventDescription = eventDescription;
        }

        public string ResponseCode { get; set; }
        public string EventName { get; set; }
        public string EventDescription { get; set; }
    }

    public class StandardItemIdentification
    {
        public StandardItemIdentification(string schemeId, string schemeName, string schemeAgenceID)
        {
            SchemeId = schemeId;
            SchemeName = schemeName;
            SchemeAgenceID = schemeAgenceID;
        }
        public string SchemeId { get; set; }
        public string SchemeName { get; set; }
        public string SchemeAgenceID { get; set; }
    }
}
