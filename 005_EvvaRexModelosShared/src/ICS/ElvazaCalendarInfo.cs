/*
 * Flat record of one calendar entry: start and end dates, separate start and end hours, uid,
 * TipoEvento and SubTipoEvento, CasaRetiros, Parroquia, contact name and phone, year, month and
 * event id. There is no validation, and unset dates read as DateTime.MinValue.
 */
using System;
namespace EvvaRex.Modelos.Shared.ICS
{
    public class ElvazaCalendarInfo
    {
        public DateTime FechaInicia
        {
            get;
            set;
        }
        public DateTime FechaFinal
        {
            get;
            set;
        }
        /// <summary>
        /// The hours are kept apart from FechaInicia and FechaFinal, and nothing here combines
        /// them.
        /// </summary>
        public DateTime HoraInicia
        {
            get;
            set;
        }
        public DateTime HoraFinal
        {
            get;
            set;
        }
        public string Uid
        {
            get;
            set;
        }
        public string SubTipoEvento
        {
            get;
            set;
        }
        public string TipoEvento
        {
            get;
            set;
        }
        public string CasaRetiros
        {
            get;
            set;
        }
        /// <summary>
        /// Year and Month are stored on their own and are not taken from FechaInicia.
        /// </summary>
        public int Year
        {
            get;
            set;
        }
        public int Month
        {
            get;
            set;
        }
        public string Parroquia
        {
            get;
            set;
        }
        public string NombreContacto
        {
            get;
            set;
        }
        public string TelefonoContacto
        {
            get;
            set;
        }
        public int EventId
        {
            get;
            set;
        }
    }
}
