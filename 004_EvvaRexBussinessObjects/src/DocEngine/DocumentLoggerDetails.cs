using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Una entrada del detalle del log de una version del documento: origen del movimiento, evento y
    /// el json de la fila antes y despues (o el diff entre ambos).
    /// </summary>
    public class DocumentLoggerDetails
    {
        public OrigenDelMovimiento OrigenMov { get; set; }
        public string EventType { get; set; }
        public string VersionAnterior { get; set; }
        public string VersionActual { get; set; }
    }
}
