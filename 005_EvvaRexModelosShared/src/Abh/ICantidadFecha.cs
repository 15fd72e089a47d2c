/*
 * A contract for any object that pairs a settable date with a decimal quantity.
 */
using System;

namespace EvvaRex.Modelos.Shared.Abh
{
    public interface ICantidadFecha
    {
        DateTime Fecha { get; set; }
        decimal Cantidad { get; set; }
    }
}
