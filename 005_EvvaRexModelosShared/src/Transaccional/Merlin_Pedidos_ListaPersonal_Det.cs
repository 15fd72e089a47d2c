/*
 * Holds one detail row of a Merlin_Pedidos_ListaPersonal_Enc list. It links a list id, NumIdLista,
 * to a state id, IntIdEstadoPedido, and has an ignored reference back to its owning list header.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Pedidos_ListaPersonal_Det : BaseModel
    {
        public Merlin_Pedidos_ListaPersonal_Det() { }

        /// <summary>
        /// A decimal, the same type as Merlin_Pedidos_ListaPersonal_Enc.NumIdLista. This class does
        /// not sync it with the referenced header object.
        /// </summary>
        private decimal _NumIdLista;
        public decimal NumIdLista 
        { 
			get => _NumIdLista;
            set => SetProperty(ref _NumIdLista, value);
        }
        private short _IntIdEstadoPedido;
        public short IntIdEstadoPedido 
        { 
			get => _IntIdEstadoPedido;
            set => SetProperty(ref _IntIdEstadoPedido, value);
        }

        /// <summary>
        /// This back-reference is skipped by sqlite-net and stays null unless other code assigns
        /// it.
        /// </summary>
        private Merlin_Pedidos_ListaPersonal_Enc _Merlin_Pedidos_ListaPersonal_Enc;
        [SQLite.Ignore]
        public virtual Merlin_Pedidos_ListaPersonal_Enc Merlin_Pedidos_ListaPersonal_Enc
        {
            get { return _Merlin_Pedidos_ListaPersonal_Enc; }
            set { SetProperty(ref _Merlin_Pedidos_ListaPersonal_Enc, value); }
        }
    }
}
