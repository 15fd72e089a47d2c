/*
 * One line of a Domilink order: the order and product it belongs to, quantity, price, and an
 * optional date range. Quantity and Price are decimals, so fractional quantities are allowed, and
 * this class does no rounding. Nothing here multiplies them into a line total. OrderId and
 * ProductId sit beside the virtual Orders and Products objects, which start null because the class
 * has no constructor.
 */
using System;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Domilink
{
    public class OrdersDetail : BaseModel
    {
        private decimal _Id;
        public decimal Id
        {
            get
            {
                return _Id;
            }
            set
            {
                SetProperty(ref _Id, value);
            }
        }

        private decimal _OrderId;
        public decimal OrderId
        {
            get
            {
                return _OrderId;
            }
            set
            {
                SetProperty(ref _OrderId, value);
            }
        }

        private decimal _ProductId;
        public decimal ProductId
        {
            get
            {
                return _ProductId;
            }
            set
            {
                SetProperty(ref _ProductId, value);
            }
        }

        private decimal _Quantity;
        public decimal Quantity
        {
            get
            {
                return _Quantity;
            }
            set
            {
                SetProperty(ref _Quantity, value);
            }
        }

        private decimal _Price;
        public decimal Price
        {
            get
            {
                return _Price;
            }
            set
            {
                SetProperty(ref _Price, value);
            }
        }

        /// <summary>
        /// Nullable, unlike Orders.OrderDate, so a line without a range leaves FromDate and ToDate
        /// null rather than DateTime.MinValue. Nothing here checks that FromDate comes before
        /// ToDate.
        /// </summary>
        private DateTime? _FromDate;
        public DateTime? FromDate
        {
            get
            {
                return _FromDate;
            }
            set
            {
                SetProperty(ref _FromDate, value);
            }
        }

        private DateTime? _ToDate;
        public DateTime? ToDate
        {
            get
            {
                return _ToDate;
            }
            set
            {
                SetProperty(ref _ToDate, value);
            }
        }


        private Orders _Orders;
        public virtual Orders Orders
        {
            get
            {
                return _Orders;
            }
            set
            {
                SetProperty(ref _Orders, value);
            }
        }

        /// <summary>
        /// Product object matching ProductId; Media.Products holds products from the media side.
        /// </summary>
        private Products _Products;
        public virtual Products Products
        {
            get
            {
                return _Products;
            }
            set
            {
                SetProperty(ref _Products, value);
            }
        } 
    }
}
