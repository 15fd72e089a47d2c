/*
 * Holds one row of item cost history per concept and document date. It has no behavior: origin,
 * unit cost, billing value, value, tax and the two quantities are plain get/set values.
 */
using System;

namespace EvvaRex.Modelos.Shared.Admin
{
    public class HistoricoUltimoCosto
    {
        public string Origen { get; set; }

        public decimal NumIdConcepto { get; set; }

        public decimal NumCostoUnitaro { get; set; }

        public decimal NumValorFacturacion { get; set; }

        public decimal NumValor { get; set; }

        public decimal Impuesto { get; set; }

        public decimal NumCantidadDigitada { get; set; }

        public decimal NumCantidadObsequio { get; set; }

        public DateTime DatFechaDocumento { get; set; }
    }
}
