using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Excel
{
    /// <summary>
    /// The rows of one worksheet read by ExcelFuncs.ReadSheet (004), with the number of title columns and the
    /// problems found while reading.
    /// </summary>
    public class SheetInfo
    {
        public List<ExcelRow> Rows { get; set; } = new List<ExcelRow>();
        public int ColumnasCount { get; set; }
        public EstadoProceso EstadoValidar { get; set; } = new EstadoProceso();
    }
}
