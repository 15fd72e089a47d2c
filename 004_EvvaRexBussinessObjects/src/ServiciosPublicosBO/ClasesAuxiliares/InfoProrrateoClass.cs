/*
 * Holds one service event on a contract: its effective date, its connection, disconnection and
 * reconnection flags and a date window. It also carries fields describing the prior and next
 * service, so both neighbours travel in the same row.
 */
using System;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.ClasesAuxiliares
{
    public class InfoProrrateoClass
    {

        public decimal NumIdContrato { get; set; }
        public decimal NumIdServicio { get; set; }
        public int IntIdServicio { get; set; }
        public DateTime DatFechaEfectuado { get; set; }
        public bool BitDesconexion { get; set; }
        public bool BitReconexion { get; set; }
        public bool BitConexion { get; set; }
        public bool BitEsTerminado { get; set; }
        public DateTime DatFechaDesde { get; set; }
        public DateTime DatFechaHasta { get; set; }
        public decimal NumPriorIdServicio { get; set; }
        /// <summary>
        /// The next id and both neighbour dates are nullable, so code reading them must handle a
        /// missing neighbour. The prior id is a plain decimal and defaults to zero.
        /// </summary>
        public decimal? NumNextIdServicio { get; set; }
        public DateTime? PriorDatFechaEfectuado { get; set; }
        public DateTime? NextDatFechaEfectuado { get; set; }
        public bool BitDesconexion_Next { get; set; }
        public bool BitEsTerminado_Next { get; set; }
    }
}
