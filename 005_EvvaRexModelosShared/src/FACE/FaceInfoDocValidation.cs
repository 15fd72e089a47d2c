/*
 * Records the validation result of one electronic document: its id, the date and time kept as
 * text, the result code, the raw XML response, the UUID, and whether it was sent.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.FACE
{
    public class FaceInfoDocValidation : BaseModel
    {
        public string DocumentId { get; set; }
        public string ValidationDate { get; set; }
        public string ValidationTime { get; set; }
        public string ValidationResultCode { get; set; }
        public string XmlResponse { get; set; }
        public string UUID { get; set; }
        public bool Enviado { get; set; }
    }
}
