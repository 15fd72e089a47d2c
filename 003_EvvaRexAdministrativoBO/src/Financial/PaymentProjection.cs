/*
 * Computes the fixed periodic payment that repays a financed amount over a number of instalments
 * at a per-period rate.
 */
using System;

namespace EvvaRex.Administrativo.BO.Financial
{
    public class PaymentProjection
    {
        public decimal Anualidad(double tasaInteres, int cuotas, decimal valorAFinanciar, int decimalPlaces = 0)
        {
            decimal Anualidad;
            Anualidad = 0;
            // A zero rate is split evenly and is not rounded, and cuotas of 0 throws on decimal
            // division. Otherwise payment = P·r(1+r)^n/((1+r)^n−1): P=1000, r=0.1, n=2 gives
            // pot=1.21 and 576.19…, which rounds to 576 with the default 0 places.
            if (tasaInteres == 0)
                Anualidad = valorAFinanciar / cuotas;
            else
            {
                double pot = Math.Pow(1 + tasaInteres, cuotas);
                Anualidad = (decimal)((double)valorAFinanciar * ((pot * tasaInteres) / (pot - 1)));
                Anualidad = Math.Round(Anualidad, decimalPlaces);
            }
            return Anualidad;
        }
    }
}
