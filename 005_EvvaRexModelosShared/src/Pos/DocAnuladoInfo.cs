/*
 * Carries a document id with a free-text Detail, using plain auto-properties only.
 */
namespace EvvaRex.Modelos.Shared.Pos
{
    public class DocAnuladoInfo
    {
        public string IdDocumento { get; set; }

        public string Detail { get; set; }
    }
}
