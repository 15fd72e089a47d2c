using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.BussinessObjects.Engine
{
    public partial class EngineDocument
    {
        /// <summary>
        /// The kind of the document's percentage tax, the one a price with taxes included covers.
        /// </summary>
        public TiposDeImpuestos TipoImpuestoPorcentaje { get; set; } = TiposDeImpuestos.Porcentaje;

        /// <summary>
        /// The kind of the document's consumption tax, the one a price with taxes included covers.
        /// </summary>
        public TiposDeImpuestos TipoImpoconsumo { get; set; } = TiposDeImpuestos.Impoconsumo;
    }
}
