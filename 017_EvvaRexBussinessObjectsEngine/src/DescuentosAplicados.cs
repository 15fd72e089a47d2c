/*
 * Pairs a transaction id with the discount rate applied to it, both held as decimal values.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.Engine
{
    public class DescuentosAplicados
    {
        public decimal IdTransaccion { get; set; }
        public decimal TasaDescuento { get; set; }

        public DescuentosAplicados()
        {

        }
    }
}
