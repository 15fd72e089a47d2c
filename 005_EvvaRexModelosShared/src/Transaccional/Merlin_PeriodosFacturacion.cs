using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Table Merlin_PeriodosFacturacion: the billing period of a settlement's billing detail (read by FaceFuncsGen.GetPeriodType).
    /// </summary>
    public class Merlin_PeriodosFacturacion : BaseModel
    {
        public decimal NumIdLiquidacion { get; set; }
        public decimal NumIdFacturacion { get; set; }
        public decimal NumIdFacturacion_Movimientos { get; set; }
        public int IntIdDocFactDetalle { get; set; }
        public DateTime? DatFechaInicio { get; set; }
        public DateTime? DatFechaFin { get; set; }
    }
}
