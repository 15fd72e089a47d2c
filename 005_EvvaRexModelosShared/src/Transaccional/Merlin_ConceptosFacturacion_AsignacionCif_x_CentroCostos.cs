/*
 * Stores one link between a decimal concept id, an integer cost-centre id and an integer factor.
 * It has no navigation objects, so related rows must be looked up through these ids.
 */
using SQLite;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Cadena Tabla
    /// Merlin.dbo.Merlin_ConceptosFacturacion_AsignacionCif_x_CentroCostos
    /// </summary>
    public class Merlin_ConceptosFacturacion_AsignacionCif_x_CentroCostos : BaseModel
    {
        /// <summary>
        /// Decimal, like NumIdConcepto in the other concept tables here, so comparisons against
        /// those ids need no conversion.
        /// </summary>
        private decimal _NumIdConcepto;
        private int _IntIdCentroDeCostos;
        private int _IntFactor;

        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); } 

        public int IntIdCentroDeCostos { get => _IntIdCentroDeCostos; set => SetProperty(ref _IntIdCentroDeCostos, value); } 

        public int IntFactor { get => _IntFactor; set => SetProperty(ref _IntFactor, value); } 

    }
}
