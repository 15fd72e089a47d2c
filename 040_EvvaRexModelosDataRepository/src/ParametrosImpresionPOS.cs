/*
 * Carries the document id, invoice copy count, POS printer name and workstation used for printing.
 */
namespace EvvaRex.Modelos.DataRepository
{
    public class ParametrosImpresionPOS
    {
        public string IdDocumento { get; set; }
        public int IntNumeroCopiasFactura { get; set; }
        public string StrImpresora_POS { get; set; }
        public string EstacionDeTrabajo { get; set; }
    }
}
