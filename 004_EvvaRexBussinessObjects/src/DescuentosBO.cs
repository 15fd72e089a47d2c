/*
 * Turns a manual discount into both forms: a typed percentage becomes a rounded currency amount,
 * or a typed amount becomes its percentage of the item total. The amount is validated, and
 * movement fields are zeroed when it is rejected.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using System;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.BussinessObjects
{
    public class DescuentosBO
    {
        public DescuentosBO()
        {
        }

        public ResultadoDescuentoManual CalcularDeduccion(EvvaRex_vw_Cartera_Saldos_AbonosParciales EstadoCartera, IDetalleMovimiento DetalleMov)
        {
            var _Respuesta = new ResultadoDescuentoManual { EstadoValidar = new EstadoProceso(EstadoCartera) };

            _Respuesta.Base = EstadoCartera.ValorItems;
            // The typed value is a percentage, so 10 becomes 0.10, and on a base of 50000 that
            // gives 5000.
            _Respuesta.PorcentajeOValorFijo = DetalleMov.NumValorFacturacionDigitado.Value / 100;
            decimal _ValorMoneda = _Respuesta.Base * _Respuesta.PorcentajeOValorFijo;
            _Respuesta.Resultado = Math.Round(_ValorMoneda, 0);

            return _Respuesta;
        }

        public ResultadoDescuentoManual CalcularPorcentaje(EvvaRex_vw_Cartera_Saldos_AbonosParciales EstadoCartera, IDetalleMovimiento DetalleMov)
        {
            var _Respuesta = new ResultadoDescuentoManual { EstadoValidar = new EstadoProceso(DetalleMov) };

            if (DetalleMov.NumValor == 0)
                _Respuesta.EstadoValidar.AddInconsistencia(Labels.DOCUMENTO_Descuentos, Errores.GENERAL_CalculoPorcentajeDeduccionRequiereResultado);


            // An amount above the base is rejected and also cleared on the movement itself.
            if (DetalleMov.NumValor > EstadoCartera.ValorItems)
            {
                _Respuesta.EstadoValidar.AddInconsistencia(Labels.DOCUMENTO_Descuentos, Errores.GENERAL_DescuentoMayorQueBase);
                DetalleMov.NumValor = 0;
            }

            // Any inconsistency, including a zero amount, clears the billing value and leaves
            // Base, rate and Resultado at their defaults.
            if (_Respuesta.EstadoValidar.TieneInconsistencias)
                DetalleMov.NumValorFacturacion = 0;
            else
            {
                _Respuesta.Base = EstadoCartera.ValorItems;
                // For example, 5000 of 50000 gives 10, stored as a percentage while Resultado
                // keeps the typed amount.
                _Respuesta.PorcentajeOValorFijo = (DetalleMov.NumValor / EstadoCartera.ValorItems) * 100;
                _Respuesta.Resultado = DetalleMov.NumValor;
            }

            return _Respuesta;
        }

    }
}
