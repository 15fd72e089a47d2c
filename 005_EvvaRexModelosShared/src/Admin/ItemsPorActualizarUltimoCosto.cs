/*
 * Holds one item row pending a last-cost update. NumCostoUltimo is nullable, so a row may have no
 * last cost, while NumValorCostoEstandar always has a value.
 */
using System;

namespace EvvaRex.Modelos.Shared.Admin
{
    public class ItemsPorActualizarUltimoCosto
    {
        public string Origen { get; set; }

        public decimal NumIdTransaccion { get; set; }

        public string IdProduccion { get; set; }

        public decimal NumIdConcepto { get; set; }

        public string StrIdDocumento { get; set; }

        public DateTime DatFechaDocumento { get; set; }

        public decimal? NumCostoUltimo { get; set; }

        public decimal NumValorCostoEstandar { get; set; }
    }
}
