/*
 * Carries what is needed to bill an appointment: customer, seller, appointment, concept, start
 * date and related document ids. Only DatFechaIni goes through SetProperty; the other properties
 * are plain auto-properties.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.Modelos.DataRepository
{
    public class InfoCitaParaFacturar : BaseModel
    {
        public decimal NumIdTercero { get; set; }
        public decimal NumIdTerceroVendedor { get; set; }
        public decimal NumIdCita { get; set; }
        public decimal NumIdConcepto { get; set; }
        /// <summary>
        /// Holds the concept entity next to NumIdConcepto; nothing here keeps the two consistent.
        /// </summary>
        public Merlin_ConceptosFacturacion Item { get; set; }

        private DateTime _DatFechaIni;
        public DateTime DatFechaIni
        {
            get { return _DatFechaIni; }
            set { SetProperty(ref _DatFechaIni, value); }
        }
        public decimal NumIdDetCita { get; set; }

        public string StrIdDocumentoFacturacion { get; set; }
        public string StrIdDocumento_PresupuestoRelacionado { get; set; }
    }
}
