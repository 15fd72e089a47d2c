/*
 * Declares three period options, numbered 0, 1 and 2.
 */
using EvvaRex.Common.Enums;

namespace EvvaRex.BussinessObjects.Cartera
{
    public enum PeriodoCuentaCorriente
    {
        Dias,
        Meses,
        InicioMes = 2,
    }
}
