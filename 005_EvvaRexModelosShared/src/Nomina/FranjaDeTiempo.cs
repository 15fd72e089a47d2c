/*
 * Two plain time records: FranjaDeTiempo marks a start-to-end span with a TipoHorario, and
 * TiempoTrabajado an ordered worked interval with its minutes; nothing here checks that Minutos
 * matches HoraFinal minus HoraInicial.
 */
using System;

namespace EvvaRex.Modelos.Shared.Nomina
{
    public class FranjaDeTiempo
    {

        public DateTime Inicia { get; set; }
        public DateTime Termina { get; set; }
        public TipoHorario Tipo { get; set; }
    }
    public class TiempoTrabajado
    {
        public int Orden { get; set; }
        public DateTime HoraInicial { get; set; }
        public DateTime HoraFinal { get; set; }
        public decimal Minutos { get; set; }
        public TipoHorario Tipo { get; set; }
        public bool TiempoExtra { get; set; }
        /// <summary>
        /// Day the worked time starts on.
        /// </summary>
        public DateTime DatFecha => HoraInicial.Date;
    }
}
