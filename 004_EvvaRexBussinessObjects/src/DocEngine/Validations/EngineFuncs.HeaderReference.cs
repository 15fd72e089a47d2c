using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Copies one header field (by its property name) from the header the client sent to the document's header and
        /// validates it, as a change of that field on screen does (021's DocsController.AlterDocHeaderField).
        /// </summary>
        public static Task SetHeaderValueWithHeaderReference(EngineDocument doc, string field, Merlin_MovimientoDocumentosFacturacion_Enc reference)
            => doc.SetHeaderValue(field, reference.GetType().GetProperty(field).GetValue(reference));
    }
}
