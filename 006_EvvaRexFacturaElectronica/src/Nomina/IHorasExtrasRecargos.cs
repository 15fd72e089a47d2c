/*
 * Contract for a start and end time with a quantity, a percentage and a payment.
 */
using System;

namespace EvvaRex.FacturaElectronica.Nomina
{
    public interface IHorasExtrasRecargos
    {
        DateTime HoraInicio { get; set; }
        DateTime HoraFin { get; set; }
        decimal Cantidad { get; set; }
        decimal Porcentaje { get; set; }
        decimal Pago { get; set; }
        /// <summary>
        /// These flags pair by name with HoraInicio and HoraFin, because a DateTime cannot be null.
        /// </summary>
        bool HoraInicioSpecified { get; set; }
        bool HoraFinSpecified { get; set; }
    }
}
