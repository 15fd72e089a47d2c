using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvvaRex.Modelos.Shared.Notifications
{
    /// <summary>
    /// Información del correo electrónico recibido de la FAC
    /// </summary>
    public class FaceEmailInfo : BaseModel
    {
        #region Campos

        private string _Subject;
        private byte[] _ZipAttachment;
        private string _MessageId;
        private DateTime _ReceivedDate;
        private int _AttachmentCount;
        /// <summary>
        /// Subject fields keyed by the names read below: "NIT", "CompanyName1", "DocumentNumber"
        /// and "Version".
        /// </summary>
        private Dictionary<string, string> _ParsedPattern;

        #endregion

        #region Propiedades

        /// <summary>
        /// Asunto del correo
        /// </summary>
        [Ignore]
        [NotMapped]
        public string Subject
        {
            get { return _Subject; }
            set { SetProperty(ref _Subject, value); }
        }

        /// <summary>
        /// Archivo ZIP adjunto (debe ser el único adjunto)
        /// </summary>
        [Ignore]
        [NotMapped]
        public byte[] ZipAttachment
        {
            get { return _ZipAttachment; }
            set { SetProperty(ref _ZipAttachment, value); }
        }

        /// <summary>
        /// ID único del mensaje de correo
        /// </summary>
        [Ignore]
        [NotMapped]
        public string MessageId
        {
            get { return _MessageId; }
            set { SetProperty(ref _MessageId, value); }
        }

        /// <summary>
        /// Fecha de recepción del correo
        /// </summary>
        [Ignore]
        [NotMapped]
        public DateTime ReceivedDate
        {
            get { return _ReceivedDate; }
            set { SetProperty(ref _ReceivedDate, value); }
        }

        /// <summary>
        /// Cantidad de adjuntos en el correo
        /// </summary>
        [Ignore]
        [NotMapped]
        public int AttachmentCount
        {
            get { return _AttachmentCount; }
            set { SetProperty(ref _AttachmentCount, value); }
        }

        /// <summary>
        /// Indica si el correo tiene exactamente un adjunto (válido para procesar)
        /// </summary>
        [Ignore]
        [NotMapped]
        public bool HasValidAttachment => AttachmentCount == 1 && ZipAttachment != null && ZipAttachment.Length > 0;

        /// <summary>
        /// Diccionario con los campos parseados del patrón de asunto
        /// </summary>
        [Ignore]
        [NotMapped]
        public Dictionary<string, string> ParsedPattern
        {
            get { return _ParsedPattern; }
            set { SetProperty(ref _ParsedPattern, value); }
        }

        /// <summary>
        /// NIT extraído del patrón parseado
        /// </summary>
        [Ignore]
        [NotMapped]
        public string NIT => ParsedPattern?.ContainsKey("NIT") == true ? ParsedPattern["NIT"] : null;

        /// <summary>
        /// Nombre de la empresa extraído del patrón parseado
        /// </summary>
        [Ignore]
        [NotMapped]
        public string CompanyName => ParsedPattern?.ContainsKey("CompanyName1") == true ? ParsedPattern["CompanyName1"] : null;

        /// <summary>
        /// Número de documento extraído del patrón parseado
        /// </summary>
        [Ignore]
        [NotMapped]
        public string DocumentNumber => ParsedPattern?.ContainsKey("DocumentNumber") == true ? ParsedPattern["DocumentNumber"] : null;

        /// <summary>
        /// Versión del patrón (normal o _01) extraída del patrón parseado
        /// </summary>
        [Ignore]
        [NotMapped]
        public string Version => ParsedPattern?.ContainsKey("Version") == true ? ParsedPattern["Version"] : null;

        #endregion
    }
}
