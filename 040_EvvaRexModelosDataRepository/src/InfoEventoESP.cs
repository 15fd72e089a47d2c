/*
 * Data carrier for a contract's service event: connection, disconnection and reconnection flags,
 * service state, cancellation, and any new service or billing address. It has no behavior.
 */
using System;
namespace EvvaRex.Modelos.DataRepository
{
    public class InfoEventoESP
    {
        public decimal NumIdContrato { get; set; }
        public int IntIdServicio { get; set; }
        public bool BitConexion { get; set; }
        public bool BitDesconexion { get; set; }
        public bool BitReconexion { get; set; }
        /// <summary>
        /// Nullable, so an event with no completion date can be represented.
        /// </summary>
        public DateTime? DatFechaEfectuado { get; set; }
        public bool BitEstadoServicio { get; set; }
        public bool BitEsTerminado { get; set; }
        /// <summary>
        /// Set independently of the int IntIdServicio; nothing here keeps the two in step.
        /// </summary>
        public decimal NumIdServicio { get; set; }
        public bool BitBajoSolicitud { get; set; }
        public bool BitAnulado { get; set; }
        public bool BitCambioDireccion { get; set; }
        public string StrNuevaDireccionServicio { get; set; }
        public string StrNuevaDireccionFacturacion { get; set; }
    }
}
