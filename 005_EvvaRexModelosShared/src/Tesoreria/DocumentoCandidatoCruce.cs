/*
 * Pairs a module with a numeric document type; TesoreriaObject.DocumentosCandidatos holds a list
 * of these.
 */
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Tesoreria
{
    public class DocumentoCandidatoCruce
    {
        public Modules Modulo { get; set; }
        public int TipoDocumento { get; set; }
    }
}
