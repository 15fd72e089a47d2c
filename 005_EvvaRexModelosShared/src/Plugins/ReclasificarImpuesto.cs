/*
 * Pairs a tax id with a CrudOperation, using plain auto-properties with no change handling.
 */
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Plugins
{
    public class ReclasificarImpuesto
    {
        public CrudOperation Operacion { get; set; }
        public decimal IdImpuesto { get; set; }

    }
}
