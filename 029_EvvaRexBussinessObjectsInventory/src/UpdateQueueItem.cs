/*
 * Pairs an integer id and script text with a list of history records, which stays null until
 * assigned.
 */
using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.Inventory
{
    public class UpdateQueueItem 
    {
        public int Id { get; set; }
        public string Script { get; set; }
        public List<Merlin_Inv_HistoricoInventario> HistData { get; set; }
    }
}
