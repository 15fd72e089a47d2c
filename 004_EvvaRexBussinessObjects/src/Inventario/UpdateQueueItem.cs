/*
 * Pairs an id and a script text with a list of inventory history rows.
 */
using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.Inventario
{
    public class UpdateQueueItem
    {
        public int Id { get; set; }
        public string Script { get; set; }

        public List<Merlin_Inv_HistoricoInventario> HistData { get; set; }
    }
}
