/*
 * Identifies one generated document by its id, the module that produced it, and its number.
 */
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.FACE
{
    public class DocumentosGenerados
    {
        public string IdDocumento { get; set; }
        public Modules Module { get; set; }
        public decimal NumDoc { get; set; }
    }
}
