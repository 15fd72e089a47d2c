using EvvaRex.BussinessObjects.Engine;

namespace EvvaRex.BussinessObjects.DocEngine.Concepts
{
    /// <summary>
    /// The concept a behavior's steps run in, named by when they run: line steps before a line is
    /// validated (product/service concept), header steps before the document is processed.
    /// </summary>
    public static class Eventos
    {
        public const IConceptTypes BEFORE_VALIDATE = IConceptTypes.ProductosServicios;
        public const IConceptTypes BEFORE_EXEXUTE = IConceptTypes.DocumentoGenerico;
    }
}
