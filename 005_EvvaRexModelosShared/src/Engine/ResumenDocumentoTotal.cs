/*
 * One total line of a document as a plain class that does not derive from BaseModel, so its
 * auto-properties bypass SetProperty. It holds value, total cost, concept, withholding and freight
 * flags, a special item type, and debit and credit.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Engine
{
    public class ResumenDocumentoTotal
    {
        public string StrIdDocumento { get; set; }
        public decimal NumValor { get; set; }
        public decimal NumCostoTotal { get; set; }
        public decimal NumIdConcepto { get; set; }
        public bool BitEsretencion { get; set; }
        public int IntTipoEspecialItem { get; set; }
        public bool BitEsFlete { get; set; }
        public decimal Debito { get; set; }
        public decimal Credito { get; set; }
    }
}
