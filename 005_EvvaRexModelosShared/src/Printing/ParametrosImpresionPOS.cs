/*
 * Carries POS print parameters: document id, invoice copy count, POS printer name and workstation,
 * with no validation.
 */
namespace EvvaRex.Modelos.Shared.Printing
{
    public class ParametrosImpresionPOS
    {
        public string IdDocumento { get; set; }

        public int IntNumeroCopiasFactura { get; set; }
        public string StrImpresora_POS { get; set; }

        public string EstacionDeTrabajo { get; set; }
    }
}
