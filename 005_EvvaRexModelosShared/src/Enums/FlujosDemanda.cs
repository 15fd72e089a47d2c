/*
 * Demand flows numbered 1 to 7, so the default 0 names none of them.
 */
using EvvaRex.Attributes;

namespace EvvaRex.Modelos.Shared.Enums
{
    public enum FlujosDemanda
    {
        Estandar = 1,
        RentaActivosherramientayEquipo = 2,
        RentaActivosBanquetes = 3,
        Exportaciones = 4,
        AlimentosBebidas = 5,
        Parqueadero = 6,
        REMISION_RETAIL = 7,
    }
}
