/*
 * Represents one document in an electronic-invoicing send queue: the document's text id, when it
 * was scheduled and sent, its XML and PDF content, the response and tracking data, and a set of
 * progress flags and status values. Every property except IntIdModulo stores through SetProperty
 * on a private field. The class only holds state and does not move a row from one stage to the
 * next. Callers set the flags and status values themselves, and nothing here keeps these values
 * consistent with each other.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_FACE_SendQueue : BaseModel
    {
        /// <summary>
        /// An auto-property, so unlike the rest of the class its assignments do not pass through
        /// SetProperty.
        /// </summary>
        public Modules IntIdModulo { get; set; }

        private string _StrIdDocumento;
        private DateTime _FechaProgramado;
        private DateTime? _FechaEnviado;
        private int _EstadoEnvio;
        private string _XmlDocument;
        private string _PdfDocument;
        private string _Response;
        private decimal _IdEnvio;
        private string _NombreArchivoXML;
        private string _NombreArchivoZip;
        private string _UUID;
        private string _TrackId;
        private string _StatusLog;
        private int _Status;
        private string _SetPruebasId;
        private bool _Generado;
        private bool _Enviado;
        private bool _Aprobado;
        private string _Detalle;
        private bool _EnContingencia;
        private string _FechaValidacion;
        private bool _Verificado;
        private bool _CorreoEnviado;

        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }

        /// <summary>
        /// FechaProgramado cannot be null and reads DateTime.MinValue when never set. FechaEnviado
        /// can stay null, so a queued row can exist without a send date.
        /// </summary>
        public DateTime FechaProgramado
        {
            get { return _FechaProgramado; }
            set { SetProperty(ref _FechaProgramado, value); }
        }

        public DateTime? FechaEnviado
        {
            get { return _FechaEnviado; }
            set { SetProperty(ref _FechaEnviado, value); }
        }

        /// <summary>
        /// EstadoEnvio and Status are two separate integers. Neither is derived from the other or
        /// from the boolean flags below.
        /// </summary>
        public int EstadoEnvio
        {
            get { return _EstadoEnvio; }
            set { SetProperty(ref _EstadoEnvio, value); }
        }

        /// <summary>
        /// Document content is kept as text on the row itself, so each row read from the table
        /// brings its XML and PDF strings with it.
        /// </summary>
        public string XmlDocument
        {
            get { return _XmlDocument; }
            set { SetProperty(ref _XmlDocument, value); }
        }

        public string PdfDocument
        {
            get { return _PdfDocument; }
            set { SetProperty(ref _PdfDocument, value); }
        }

        public string Response
        {
            get { return _Response; }
            set { SetProperty(ref _Response, value); }
        }

        public decimal IdEnvio
        {
            get { return _IdEnvio; }
            set { SetProperty(ref _IdEnvio, value); }
        }

        public string NombreArchivoXML
        {
            get { return _NombreArchivoXML; }
            set { SetProperty(ref _NombreArchivoXML, value); }
        }

        public string NombreArchivoZip
        {
            get { return _NombreArchivoZip; }
            set { SetProperty(ref _NombreArchivoZip, value); }
        }

        public string UUID
        {
            get { return _UUID; }
            set { SetProperty(ref _UUID, value); }
        }

        public string TrackId
        {
            get { return _TrackId; }
            set { SetProperty(ref _TrackId, value); }
        }

        public string StatusLog
        {
            get { return _StatusLog; }
            set { SetProperty(ref _StatusLog, value); }
        }

        public int Status
        {
            get { return _Status; }
            set { SetProperty(ref _Status, value); }
        }

        /// <summary>
        /// Text link to EvvaRex_FACE_SetPruebas.Id, which is also a string, for entries that
        /// belong to a test set.
        /// </summary>
        public string SetPruebasId
        {
            get { return _SetPruebasId; }
            set { SetProperty(ref _SetPruebasId, value); }
        }

        public bool Generado
        {
            get { return _Generado; }
            set { SetProperty(ref _Generado, value); }
        }

        public bool Enviado
        {
            get { return _Enviado; }
            set { SetProperty(ref _Enviado, value); }
        }

        public bool Aprobado
        {
            get { return _Aprobado; }
            set { SetProperty(ref _Aprobado, value); }
        }

        public string Detalle
        {
            get { return _Detalle; }
            set { SetProperty(ref _Detalle, value); }
        }

        public bool EnContingencia
        {
            get { return _EnContingencia; }
            set { SetProperty(ref _EnContingencia, value); }
        }

        /// <summary>
        /// Held as text rather than DateTime, so any parsing or formatting of this value is left to
        /// the code that reads or writes it.
        /// </summary>
        public string FechaValidacion
        {
            get { return _FechaValidacion; }
            set { SetProperty(ref _FechaValidacion, value); }
        }

        public bool Verificado
        {
            get { return _Verificado; }
            set { SetProperty(ref _Verificado, value); }
        }

        public bool CorreoEnviado
        {
            get { return _CorreoEnviado; }
            set { SetProperty(ref _CorreoEnviado, value); }
        }

        /// <summary>The table of the send queue, for the SQL that names it.</summary>
        public const string TableName = "EvvaRex_FACE_SendQueue";

        /// <summary>
        /// Like the fields above, these back properties that store through SetProperty. They
        /// default to false, so a new row is neither set to be mailed nor marked for
        /// synchronisation or as synchronised.
        /// </summary>
        private bool _EnviarCorreo;
        private bool _EstadoSincronizar;
        private bool _Sincronizado;

        /// <summary>The approved document is mailed to its third party (FaceFuncs.SendDocByMail).</summary>
        public bool EnviarCorreo { get => _EnviarCorreo; set => SetProperty(ref _EnviarCorreo, value); }

        /// <summary>The row changed (the document was mailed) and waits to be synchronised.</summary>
        public bool EstadoSincronizar { get => _EstadoSincronizar; set => SetProperty(ref _EstadoSincronizar, value); }

        /// <summary>The row's last change has been synchronised.</summary>
        public bool Sincronizado { get => _Sincronizado; set => SetProperty(ref _Sincronizado, value); }
    }
}
