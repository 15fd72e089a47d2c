/*
 * Holds a lot id paired with a production id. It only carries data and has no behaviour.
 */
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Transaccional;
using System.Linq.Expressions;

namespace EvvaRex.BussinessObjects
{
    public class LotesHolder
    {
        public decimal IdLote { get; set; }

        public string IdProduccion { get; set; }
    }
    
}
