using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Table Merlin_DetallesDocumentosDeFacturacionSaldos: billing detail rows of a balance (joined by FaceFuncsGen.GetPeriodType).
    /// </summary>
    public class Merlin_DetallesDocumentosDeFacturacionSaldos : BaseModel
    {
        public int IntIdDocFactDetalle { get; set; }
    }
}
