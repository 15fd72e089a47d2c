/*
 * Sums up a production order as its movement lines and the unit cost of the item produced. The
 * constructor starts with an empty list and zero cost, so callers can add lines at once.
 */
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared.Inventario
{
    public class ResumenOrdenProduccion
    {
        public ResumenOrdenProduccion()
        {
            DetalleOrden = new List<Merlin_Movimientos_Produccion>();
            CostoUnitarioItemProducido = 0m;
        }

        public List<Merlin_Movimientos_Produccion> DetalleOrden { get; set; }
        public decimal CostoUnitarioItemProducido { get; set; }
    }
}
