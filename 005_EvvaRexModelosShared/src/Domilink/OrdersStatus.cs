/*
 * Models a status with an integer id, a description and a collection of Orders, with each setter
 * going through SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.Domilink
{
    public class OrdersStatus : BaseModel
    {
        private int _Id;
        private string _Description;
        private ObservableCollection<Orders> _Orders;

        /// <summary>
        /// Starting with an empty collection means Orders is never null on a new instance.
        /// </summary>
        public OrdersStatus()
        {
            Orders = new ObservableCollection<Orders>();
        }

        public int Id { get { return _Id; } set { SetProperty(ref _Id, value); } }

        public string Description { get { return _Description; } set { SetProperty(ref _Description, value); } }

        /// <summary>
        /// Replacing the whole collection goes through SetProperty. Adding or removing items raises
        /// only the collection's own change events.
        /// </summary>
        public virtual ObservableCollection<Orders> Orders { get { return _Orders; } set { SetProperty(ref _Orders, value); } }
    }

}
