using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Table Merlin_Facturacion: the billing period of a movement (read by FaceFuncsGen.GetPeriodType).
    /// </summary>
    public class Merlin_Facturacion : BaseModel
    {
        public decimal NumIdMovimiento { get; set; }
        public DateTime? DatfechaInicio { get; set; }
        public DateTime? DatfechaFin { get; set; }
    }
}
