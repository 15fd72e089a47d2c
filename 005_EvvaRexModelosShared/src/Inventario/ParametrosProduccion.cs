/*
 * Carries the two inventory movement types and the default warehouse used by production. Each is
 * null until set.
 */
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared.Inventario
{
    public class ParametrosProduccion
    {
        public Merlin_INV_TipoMovimiento TipoMovimientoInv { get; set; }
        public Merlin_INV_TipoMovimiento TipoMovimientoInvConsumoMateriales { get; set; }
        public Merlin_INV_Bodegas BodegaPredeterminadaProduccion { get; set; }

    }
}
