/*
 * Customer record of the Domilink model: an id, identification, first and second name, phone,
 * email, address and the customer's orders. Each property stores into its backing field through
 * the base class's SetProperty rather than by plain assignment. The constructor gives Orders an
 * empty ObservableCollection, so a new customer can take orders without a null check. Each Orders
 * entry carries its own CustomerId and a Customers object, and nothing in this class keeps those
 * in step with the list, so the caller must set them.
 */
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Domilink
{
    public class Customers : BaseModel
    {
        private decimal _Id;
        /// <summary>
        /// A decimal; Orders.CustomerId has the same type, which lets an order refer to a customer
        /// by this value.
        /// </summary>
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

        private string _Identification;
        public string Identification
        {
            get
            {
                return _Identification;
            }
            set
            {
                SetProperty(ref _Identification, value);
            }
        }

        private string _FirstName;
        public string FirstName
        {
            get
            {
                return _FirstName;
            }
            set
            {
                SetProperty(ref _FirstName, value);
            }
        }

        private string _SecondName;
        public string SecondName
        {
            get
            {
                return _SecondName;
            }
            set
            {
                SetProperty(ref _SecondName, value);
            }
        }

        private string _Phone;
        public string Phone
        {
            get
            {
                return _Phone;
            }
            set
            {
                SetProperty(ref _Phone, value);
            }
        }

        private string _Email;
        public string Email
        {
            get
            {
                return _Email;
            }
            set
            {
                SetProperty(ref _Email, value);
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

        private ObservableCollection<Orders> _Orders;
        /// <summary>
        /// Virtual, so a derived class may override it. Assigning through the setter replaces the
        /// whole collection rather than adding to it.
        /// </summary>
        public virtual ObservableCollection<Orders> Orders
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
        /// Orders starts empty, so a customer with no orders has Count 0 rather than null unless a
        /// caller later assigns null.
        /// </summary>
        public Customers()
        {
            Orders = new ObservableCollection<Orders>();
        }
    }
}
