using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Table Merlin_LiquidacionesListadoResult: settlements with their state and period (read by FaceFuncsGen.GetPeriodType).
    /// </summary>
    public class Merlin_LiquidacionesListadoResult : BaseModel
    {
        public decimal NumIdLiquidacion { get; set; }
        public int IntIdestado { get; set; }
        public DateTime? DatFechaInicio { get; set; }
        public DateTime? DatFechaFin { get; set; }
    }
}
