using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Table Merlin_EncabezadosDocumentosDeFacturacion: billing document headers of a settlement (joined by FaceFuncsGen.GetPeriodType).
    /// </summary>
    public class Merlin_EncabezadosDocumentosDeFacturacion : BaseModel
    {
        public decimal NumIdLiquidacion { get; set; }
    }
}
