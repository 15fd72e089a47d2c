/*
 * Plain data carrier for one service record of a contract: its date, a period from and to, and
 * connection, disconnection, reconnection and termination flags. It also holds the neighbouring
 * records, one prior and one next. It has no logic, and every flag starts false.
 */
using System;

namespace EvvaRex.ServiciosPublicosBO.ClasesAuxiliares
{
    public class InfoProrrateoClass
    {
        public decimal NumIdContrato { get; set; } = 0.00m;

        public decimal NumIdServicio { get; set; } = 0.00m;

        public int IntIdServicio { get; set; } = 0;

        public DateTime DatFechaEfectuado { get; set; }

        public bool BitDesconexion { get; set; } = false;

        public bool BitReconexion { get; set; } = false;

        public bool BitConexion { get; set; } = false;

        public bool BitEsTerminado { get; set; } = false;

        public DateTime DatFechaDesde { get; set; }

        public DateTime DatFechaHasta { get; set; }

        public decimal NumPriorIdServicio { get; set; }

        /// <summary>
        /// Nullable, unlike NumPriorIdServicio, so null can mean there is no next record, while a
        /// prior id left unset reads as 0.
        /// </summary>
        public decimal? NumNextIdServicio { get; set; }

        public DateTime? PriorDatFechaEfectuado { get; set; }

        /// <summary>
        /// Both neighbour dates are nullable, while DatFechaEfectuado defaults to DateTime.MinValue
        /// when it is not set.
        /// </summary>
        public DateTime? NextDatFechaEfectuado { get; set; }

        public bool BitDesconexion_Next { get; set; } = false;

        public bool BitEsTerminado_Next { get; set; } = false;

    }
}
