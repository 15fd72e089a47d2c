using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Inventario
{
    /// <summary>
    /// A sales tax as an item filter chooses it: the tax concept that items carry as their sales tax
    /// (Merlin_ConceptosFacturacion.NumIdImpuesto).
    /// </summary>
    public class ImpuestoItem : BaseModel
    {
        private decimal _NumIdImpuestoVenta;
        public decimal NumIdImpuestoVenta
        {
            get { return _NumIdImpuestoVenta; }
            set { SetProperty(ref _NumIdImpuestoVenta, value); }
        }
    }
}
