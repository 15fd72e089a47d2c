/*
 * Links a concept id to a related concept id with a decimal quantity. All three are stored as
 * plain columns, with no navigation objects.
 */
using SQLite;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Cadena Tabla
    /// Merlin.dbo.Merlin_ConceptosFacturacion_ItemsRelacionados
    /// </summary>
    public class Merlin_ConceptosFacturacion_ItemsRelacionados : BaseModel
    {
        private decimal _NumIdConcepto;
        private decimal _NumIdConceptoRelacionado;
        /// <summary>
        /// Decimal, so fractional quantities are allowed. Nothing here stops zero or negative
        /// values.
        /// </summary>
        private decimal _NumCantidad;

        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); } 

        public decimal NumIdConceptoRelacionado { get => _NumIdConceptoRelacionado; set => SetProperty(ref _NumIdConceptoRelacionado, value); } 

        public decimal NumCantidad { get => _NumCantidad; set => SetProperty(ref _NumCantidad, value); } 

    }
}
