using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Table Merlin_DefaultTipoDocumento: a company's document type and the invoice document it is billed with (read by FaceFuncsGen.GetPeriodType).
    /// </summary>
    public class Merlin_DefaultTipoDocumento : BaseModel
    {
        public int IntIdEmpresa { get; set; }
        public int IntIdDocumento { get; set; }
        public int? IntIdDocumento_Factura { get; set; }
    }
}
