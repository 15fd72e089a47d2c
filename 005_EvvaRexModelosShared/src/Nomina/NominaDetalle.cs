using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Nomina
{
    /// <summary>
    /// Esta clase representa toda la información necesaria (y únicamente esto) para dar respuesta a la 
    /// petición directa de información de los empleados.
    /// </summary>
    public class NominaDetalle : BaseModel
    {
        /// <summary>
        /// Unlike the other models, these are plain auto-properties, so they raise no change
        /// notification despite inheriting BaseModel.
        /// </summary>
        public string Identificacion { get; set; }
        public string CodigoConcepto { get; set; }
        public string DescripcionConcepto { get; set; }
        public decimal PorcentajeRecargo { get; set; }
        public decimal Porcentaje { get; set; }
        public decimal Horas { get; set; }
        public decimal Valor { get; set; }
        public decimal ValorIntereses { get; set; }
        /// <summary>
        /// Splits each line into an earning or a deduction; totals must sum Valor separately by
        /// this flag.
        /// </summary>
        public bool EsDevengado { get; set; }
        public decimal Dias { get; set; }
        public bool Basico { get; set; }
        public TagInfo InfoConcepto { get; set; }
        /// <summary>
        /// The lists are not initialized here and stay null until assigned.
        /// </summary>
        public List<Bitacora> Bitacora { get; set; }
        public List<DetalleIncapacidades> Incapacidades { get; set; }
        public decimal ValorTotal { get; set; }
        public int TipoIncapacidad { get; set; }
    }
}
