/*
 * Holds eight settable values with no behavior of its own: Creds, IdDocumento, CheckInObject, Guid
 * and MovCaja are strings, IdUbicacion and PrintVersionOption ints, IdTercero a decimal.
 */
namespace EvvaRex.WebApi.Service.Models
{
    public class ConfirmarDocumentoModel
    {
        public string Creds { get; set; }
        public string IdDocumento { get; set; }
        public int IdUbicacion { get; set; }
        public string CheckInObject { get; set; }
        public string Guid { get; set; }
        public int PrintVersionOption { get; set; }
        public string MovCaja { get; set; }
        public decimal IdTercero { get; set; }
    }    
}
