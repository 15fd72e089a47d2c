/*
 * Records a remote support entry for a customer: its id, machine and user names, a ConnectionInfo
 * string, whether it is an agent, the last access time and availability. Every property uses a
 * private field set through the inherited SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.CustomerCare
{
    public class EvvaRex_RemoteSupportInfo : BaseModel
    {
        decimal _id;
        public decimal Id
        {
            get { return _id; }
            set { SetProperty(ref _id, value); }
        }

        decimal _customerId;

        public decimal CustomerId
        {
            get { return _customerId; }
            set { SetProperty(ref _customerId, value); }
        }
        string _pcName;

        public string PcName
        {
            get { return _pcName; }
            set { SetProperty(ref _pcName, value); }
        }
        string _userName;

        public string UserName
        {
            get { return _userName; }
            set { SetProperty(ref _userName, value); }
        }
        string _connectionInfo;

        public string ConnectionInfo
        {
            get { return _connectionInfo; }
            set { SetProperty(ref _connectionInfo, value); }
        }
        /// <summary>
        /// Defaults to false.
        /// </summary>
        bool _isAgent;

        public bool IsAgent
        {
            get { return _isAgent; }
            set { SetProperty(ref _isAgent, value); }
        }

        /// <summary>
        /// Not nullable; if never set it reads as DateTime.MinValue, not null.
        /// </summary>
        DateTime _lastAccess;

        public DateTime LastAccess
        {
            get { return _lastAccess; }
            set { SetProperty(ref _lastAccess, value); }
        }

        /// <summary>
        /// Also false by default, so a new instance reads as unavailable until set.
        /// </summary>
        bool _available;

        public bool Available
        {
            get { return _available; }
            set { SetProperty(ref _available, value); }
        }
    }
}
