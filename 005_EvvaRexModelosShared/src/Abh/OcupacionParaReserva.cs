/*
 * A bindable pairing of one billing concept item with its collection of per-date occupancy rows.
 * Replacing either property goes through SetProperty, while adding rows to Detalle changes the
 * collection without assigning the property.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Abh
{
    public class OcupacionParaReserva : BaseModel
    {
        private Merlin_vw_BR_ConceptosFacturacion _Item;
        public Merlin_vw_BR_ConceptosFacturacion Item
        {
            get { return _Item; }
            set { SetProperty(ref _Item, value); }
        }
        private AsyncObservableCollection<DetalleOcupacion> _Detalle;
        public AsyncObservableCollection<DetalleOcupacion> Detalle
        {
            get { return _Detalle; }
            set { SetProperty(ref _Detalle, value); }
        }
    }
}
