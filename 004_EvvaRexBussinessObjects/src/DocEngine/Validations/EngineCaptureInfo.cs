using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Payload of an EngineCaptures message: which additional capture the document's screen should
    /// open, and for which line.
    /// </summary>
    public class EngineCaptureInfo
    {
        public EngineCaptureInfo(EngineCapturesEnum captureType, IDetalleMovimiento detalle)
        {
            CaptureType = captureType;
            Detalle = detalle;
        }

        public EngineCapturesEnum CaptureType { get; }
        public IDetalleMovimiento Detalle { get; }
    }
}
