using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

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

        /// <summary>
        /// One detail line from the payroll movements of one contract and one electronic-payroll
        /// concept type: hours, days and values summed, the percentage of the first movement that
        /// has one; the concept's tag (the type's id), its code and name, and whether it is an
        /// earning come from the type, the basic salary marked as such.
        /// </summary>
        public static NominaDetalle ConstructorDesdeGrupoMovimientoNomina(decimal idContrato, Transaccional.EvvaRex_NM_TiposDeConceptos tipoConcepto,
            List<Transaccional.EvvaRex_NM_Nomina> movimientos, Transaccional.EvvaRex_NM_Contratos contrato, string identificacion)
        {
            var tag = EvvaRexTagsInfo.GetTagInfo((EvvaRexTags)tipoConcepto.Id);
            var detalle = new NominaDetalle
            {
                Identificacion = identificacion,
                CodigoConcepto = tag?.Codigo ?? tipoConcepto.IdTipoConcepto?.Trim(),
                DescripcionConcepto = tag?.TagName ?? tipoConcepto.Descripcion?.Trim(),
                EsDevengado = tipoConcepto.Devengado,
                Horas = movimientos.Sum(x => x.CantidadHoras),
                Dias = movimientos.Sum(x => x.CantidadDias),
                Valor = System.Math.Round(movimientos.Sum(x => x.Valor), 2),
                Porcentaje = movimientos.Select(x => x.Porcentaje).FirstOrDefault(x => x.HasValue) ?? 0m,
                Basico = (EvvaRexTags)tipoConcepto.Id == Tags.NominaDevengados.SalarioBasico,
                InfoConcepto = tag
            };
            detalle.ValorTotal = detalle.Valor + detalle.ValorIntereses;
            return detalle;
        }
    }
}
