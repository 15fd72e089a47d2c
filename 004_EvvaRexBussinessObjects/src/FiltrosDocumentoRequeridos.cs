/*
 * Names filters a document may require: dates, module, warehouses, planilla state.
 */
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.BussinessObjects
{
    public enum FiltrosDocumentoRequeridos
    {
        RangoFechas,
        Modulo,
        ListaBodegasAcopio,
        EstadoPlanilla
    }

}
