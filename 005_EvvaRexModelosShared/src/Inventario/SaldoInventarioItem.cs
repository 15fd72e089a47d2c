/*
 * Stock balance of one concept in one warehouse: the quantity plus the average unit and total
 * cost. Every field starts at zero, so a new instance reads as no stock at no cost. The total is
 * stored as set and is not computed here from quantity times unit cost.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Inventario
{
    public class SaldoInventarioItem : BaseModel
    {
        private int _IntIdbodega = 0;
        public int IntIdbodega
        {
            get { return _IntIdbodega; }
            set { SetProperty(ref _IntIdbodega, value); }
        }


        private decimal _NumIdConcepto = 0;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }

        private decimal _NumCantidad = 0;
        public decimal NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad, value); }
        }



        private decimal _NumCostoPromedioUnitario = 0;
        public decimal NumCostoPromedioUnitario
        {
            get { return _NumCostoPromedioUnitario; }
            set { SetProperty(ref _NumCostoPromedioUnitario, value); }
        }


        private decimal _NumCostoPromedioTotal = 0;
        public decimal NumCostoPromedioTotal
        {
            get { return _NumCostoPromedioTotal; }
            set { SetProperty(ref _NumCostoPromedioTotal, value); }
        }

    }
}
