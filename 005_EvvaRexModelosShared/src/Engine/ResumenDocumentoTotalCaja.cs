/*
 * Debit and credit of a document for one named cash register. It is a plain class with
 * auto-properties and no BaseModel.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Engine
{
    public class ResumenDocumentoTotalCaja
    {
        public string StrIdDocumento { get; set; }
        public string StrNombreCaja { get; set; }
        public decimal Debito { get; set; }
        public decimal Credito { get; set; }
    }
}
