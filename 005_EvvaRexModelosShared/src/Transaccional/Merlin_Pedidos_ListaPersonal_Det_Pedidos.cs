/*
 * Holds one detail row of a Merlin_Pedidos_ListaPersonal_Enc list that ties a list id to a
 * document id. Its owning header can be reached through an ignored back-reference.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Pedidos_ListaPersonal_Det_Pedidos : BaseModel
    {
        public Merlin_Pedidos_ListaPersonal_Det_Pedidos() { }

        private decimal _NumIdLista;
        public decimal NumIdLista
        {
            get => _NumIdLista;
            set => SetProperty(ref _NumIdLista, value);
        }
        /// <summary>
        /// The document id is a string here. This class does not check its content or whether it is
        /// empty.
        /// </summary>
        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get => _StrIdDocumento;
            set => SetProperty(ref _StrIdDocumento, value);
        }

        /// <summary>
        /// This back-reference is not set when the row is added to the header's collection; it
        /// stays null unless code assigns it.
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
