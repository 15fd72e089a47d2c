using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Printing
{
    /// <summary>
    /// The ticket of one assembly centre: its number among the order's centres and its rows.
    /// </summary>
    public class ComandaPrintInfo
    {
        public int Id { get; set; }
        public Merlin_BR_CEN Cen { get; set; }
        public List<PrintingRow> Rows { get; set; }
    }
}
