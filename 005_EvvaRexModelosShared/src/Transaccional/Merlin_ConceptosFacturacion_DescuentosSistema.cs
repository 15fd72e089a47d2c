using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// A system discount of the item (table Merlin_ConceptosFacturacion_DescuentosSistema), saved with a new item by the item import.
    /// </summary>
    public class Merlin_ConceptosFacturacion_DescuentosSistema : BaseModel
    {
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }

        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get => _Merlin_ConceptosFacturacion; set => SetProperty(ref _Merlin_ConceptosFacturacion, value); }
    }
}
