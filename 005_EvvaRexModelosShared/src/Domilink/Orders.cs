/*
 * Order of the Domilink model: when it was placed, which customer placed it, a state id, an
 * address, a status tag, and its detail lines. Plain ids such as CustomerId sit beside navigation
 * objects such as Customers and OrdersStatus. Nothing in this class keeps an id and its object
 * equal, so code that sets one must also set the other if both are read. The constructor creates
 * OrdersDetail empty, and each OrdersDetail line holds its own OrderId and an Orders
 * back-reference.
 */
using System;
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Domilink
{
    public class Orders : BaseModel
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

        /// <summary>
        /// Non-nullable, so an order that is never given a date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _OrderDate;
        public DateTime OrderDate
        {
            get
            {
                return _OrderDate;
            }
            set
            {
                SetProperty(ref _OrderDate, value);
            }
        }

        private decimal _CustomerId;
        public decimal CustomerId
        {
            get
            {
                return _CustomerId;
            }
            set
            {
                SetProperty(ref _CustomerId, value);
            }
        }

        private int _StateId;
        public int StateId
        {
            get
            {
                return _StateId;
            }
            set
            {
                SetProperty(ref _StateId, value);
            }
        }

        private string _Address;
        public string Address
        {
            get
            {
                return _Address;
            }
            set
            {
                SetProperty(ref _Address, value);
            }
        }

        private int _TagIdStatus;
        public int TagIdStatus
        {
            get
            {
                return _TagIdStatus;
            }
            set
            {
                SetProperty(ref _TagIdStatus, value);
            }
        }

        /// <summary>
        /// Customer object matching CustomerId. It is virtual, so a derived class may override it.
        /// </summary>
        private Customers _Customers;
        public virtual Customers Customers
        {
            get
            {
                return _Customers;
            }
            set
            {
                SetProperty(ref _Customers, value);
            }
        }

        private ObservableCollection<OrdersDetail> _OrdersDetail;
        public virtual ObservableCollection<OrdersDetail> OrdersDetail
        {
            get
            {
                return _OrdersDetail;
            }
            set
            {
                SetProperty(ref _OrdersDetail, value);
            }
        }

        private OrdersStatus _OrdersStatus;
        public virtual OrdersStatus OrdersStatus
        {
            get
            {
                return _OrdersStatus;
            }
            set
            {
                SetProperty(ref _OrdersStatus, value);
            }
        }
        
        

        /// <summary>
        /// Only OrdersDetail is created here; Customers and OrdersStatus stay null until they are
        /// assigned.
        /// </summary>
        public Orders()
        {
            OrdersDetail = new ObservableCollection<OrdersDetail>();
        }
    }
}
