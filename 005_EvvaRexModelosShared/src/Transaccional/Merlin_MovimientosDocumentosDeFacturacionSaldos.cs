using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Table Merlin_MovimientosDocumentosDeFacturacionSaldos: the balance each billing movement belongs to (joined by FaceFuncsGen.GetPeriodType).
    /// </summary>
    public class Merlin_MovimientosDocumentosDeFacturacionSaldos : BaseModel
    {
        public decimal NumIdFacturacion { get; set; }
        public decimal NumIdSaldos { get; set; }
    }
}
