/*
 * Holds one endpoint belonging to a customer: its own id, name, token, active flag and an ASHWID
 * string, with every setter going through the base class's SetProperty. CustomerId carries the
 * owning customer's key and EvvaRex_SoaCustomer the loaded owner, pairing with that customer's
 * EvvaRex_SoaEndPoints collection.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Soa.Models.Server
{
    public class EvvaRex_SoaEndPoints: BaseModel
    {
        /// <summary>
        /// Must equal the owner's CustomerId for Entity Framework to attach this row to that
        /// customer's collection.
        /// </summary>
        private decimal _customerId;
        public decimal CustomerId
        {
            get { return _customerId; }
            set { SetProperty(ref _customerId, value); }
        }
        private decimal _endPointId;
        public decimal EndPointId
        {
            get { return _endPointId; }
            set { SetProperty(ref _endPointId, value); }
        }
        private string _endPointName;
        public string EndPointName
        {
            get { return _endPointName; }
            set { SetProperty(ref _endPointName, value); }
        }
        private string _endPointToken;
        public string EndPointToken
        {
            get { return _endPointToken; }
            set { SetProperty(ref _endPointToken, value); }
        }
        private bool _isActive;
        public bool IsActive
        {
            get { return _isActive; }
            set { SetProperty(ref _isActive, value); }
        }
        private string _aSHWID;
        public string ASHWID
        {
            get { return _aSHWID; }
            set { SetProperty(ref _aSHWID, value); }
        }

        /// <summary>
        /// Virtual so Entity Framework can lazy-load the owning customer.
        /// </summary>
        private EvvaRex_SoaCustomer _evvaRex_SoaCustomer;
        public virtual EvvaRex_SoaCustomer EvvaRex_SoaCustomer
        {
            get { return _evvaRex_SoaCustomer; }
            set { SetProperty(ref _evvaRex_SoaCustomer, value); }
        }
    }
}
