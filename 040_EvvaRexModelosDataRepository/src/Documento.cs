/*
 * Identifiers of a document: its integer and text ids, its number and its IdResolucion.
 */
namespace EvvaRex.Modelos.DataRepository
{
    public class Documento
    {
        public int IntIdDocumento { get; set; }
        public string StrIdDocumento { get; set; }
        public decimal NumDocumento { get; set; }
        public int IdResolucion { get; set; }

    }
}
