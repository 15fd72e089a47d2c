/*
 * Holds one Merlin_PedidosTipos record: a capture model identified by IntIdModeloCaptura, with
 * capture flags, a name, a column-order string and alias-creation flags. Setters go through
 * SetProperty, inherited from BaseModel. Related Merlin_MovimientoDocumentos_Pedidos_Enc headers
 * sit in a collection marked SQLite.Ignore that starts empty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_PedidosTipos : BaseModel
    {

        /// <summary>
        /// Creating the collection in the constructor means a new instance never has a null list
        /// until a setter replaces it.
        /// </summary>
        public Merlin_PedidosTipos()
        {
            Merlin_MovimientoDocumentos_Pedidos_Enc = new ObservableCollection<Merlin_MovimientoDocumentos_Pedidos_Enc>();
        }

        private int _IntIdModeloCaptura;
        public int IntIdModeloCaptura 
        { 
            get => _IntIdModeloCaptura;
            set => SetProperty(ref _IntIdModeloCaptura, value);
        }
        private bool _BitEsPredistribuido;
        public bool BitEsPredistribuido 
        { 
            get => _BitEsPredistribuido;
            set => SetProperty(ref _BitEsPredistribuido, value);
        }
        private bool _BitCapturaTipoEmpaque;
        public bool BitCapturaTipoEmpaque 
        { 
            get => _BitCapturaTipoEmpaque;
            set => SetProperty(ref _BitCapturaTipoEmpaque, value);
        }
        private bool _BitCapturaCantidadXEmpaque;
        public bool BitCapturaCantidadXEmpaque 
        { 
            get => _BitCapturaCantidadXEmpaque;
            set => SetProperty(ref _BitCapturaCantidadXEmpaque, value);
        }
        private string _StrNombreModeloPedido;
        public string StrNombreModeloPedido 
        { 
            get => _StrNombreModeloPedido;
            set => SetProperty(ref _StrNombreModeloPedido, value);
        }
        /// <summary>
        /// The column order is kept as a single string. This class does not define its format or
        /// parse it.
        /// </summary>
        private string _StrOrdenColumnas;
        public string StrOrdenColumnas 
        { 
            get => _StrOrdenColumnas;
            set => SetProperty(ref _StrOrdenColumnas, value);
        }
        /// <summary>
        /// The two alias flags are separate bools. This class does not require the second one to be
        /// false when the first one is false.
        /// </summary>
        private bool _BitCrearAliasterceroNoExistente;
        public bool BitCrearAliasterceroNoExistente 
        { 
            get => _BitCrearAliasterceroNoExistente;
            set => SetProperty(ref _BitCrearAliasterceroNoExistente, value);
        }

        private bool _BitCrearAliasSilenciosamente;

        public bool BitCrearAliasSilenciosamente
        {
            get { return _BitCrearAliasSilenciosamente; }
            set { SetProperty(ref _BitCrearAliasSilenciosamente, value); }
        }

        /// <summary>
        /// Because sqlite-net skips this property, it is empty after a row is read until other code
        /// fills it.
        /// </summary>
        private ObservableCollection<Merlin_MovimientoDocumentos_Pedidos_Enc> _Merlin_MovimientoDocumentos_Pedidos_Enc;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_MovimientoDocumentos_Pedidos_Enc> Merlin_MovimientoDocumentos_Pedidos_Enc
        {
            get { return _Merlin_MovimientoDocumentos_Pedidos_Enc; }
            set { SetProperty(ref _Merlin_MovimientoDocumentos_Pedidos_Enc, value); }
        }
    }
}
