/*
 * Holds one Merlin_PedidosEstados record: a state identified by the short value IntIdEstadoPedido,
 * together with flags, print paths, process ids, an ordering value and color values. All members
 * are plain properties written through SetProperty, inherited from BaseModel. This class enforces
 * no rule between them; for example, a flag being true does not require its matching path or id to
 * be set. The single collection of Merlin_MovimientoDocumentos_Pedidos_Enc is marked SQLite.Ignore
 * and starts empty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_PedidosEstados : BaseModel
    {

        /// <summary>
        /// Creating the collection here means a new instance never has a null list until a setter
        /// replaces it.
        /// </summary>
        public Merlin_PedidosEstados()
        {
            Merlin_MovimientoDocumentos_Pedidos_Enc = new ObservableCollection<Merlin_MovimientoDocumentos_Pedidos_Enc>();
        }

        /// <summary>
        /// The state id is a short, not an int. Other classes that store this id, such as
        /// Merlin_PedidosEstados_Items and Merlin_Pedidos_ListaPersonal_Det, use the same short
        /// type, with a nullable short in Merlin_PedidosEstados_Items.
        /// </summary>
        private short _IntIdEstadoPedido;
        public short IntIdEstadoPedido 
        {
            get => _IntIdEstadoPedido;
            set => SetProperty(ref _IntIdEstadoPedido, value);
        }

        private string _StrNombreEstadoPedido;
        public string StrNombreEstadoPedido 
        { 
            get => _StrNombreEstadoPedido;
            set => SetProperty(ref _StrNombreEstadoPedido, value);
        }
        private bool _BitAplicaTransporte;
        public bool BitAplicaTransporte 
        { 
            get => _BitAplicaTransporte;
            set => SetProperty(ref _BitAplicaTransporte, value);
        }
        private bool _BitEstaCerrado;
        public bool BitEstaCerrado 
        { 
            get => _BitEstaCerrado;
            set => SetProperty(ref _BitEstaCerrado, value);
        }
        private bool _BitPermiteDespachos;
        public bool BitPermiteDespachos 
        { 
            get => _BitPermiteDespachos;
            set => SetProperty(ref _BitPermiteDespachos, value);
        }
        private bool _BitPermiteEdicion;
        public bool BitPermiteEdicion 
        { 
            get => _BitPermiteEdicion;
            set => SetProperty(ref _BitPermiteEdicion, value);
        }
        private bool _BitConfirmarAntesDeAplicar;
        public bool BitConfirmarAntesDeAplicar 
        { 
            get => _BitConfirmarAntesDeAplicar;
            set => SetProperty(ref _BitConfirmarAntesDeAplicar, value);
        }
        private bool _BitEstadoInicial;
        public bool BitEstadoInicial 
        { 
            get => _BitEstadoInicial;
            set => SetProperty(ref _BitEstadoInicial, value);
        }
        /// <summary>
        /// Both this member and IntIdEstadoPedidoAtras below are nullable shorts, the same type as
        /// IntIdEstadoPedido, so null leaves them unset. This class does not check that a value
        /// matches any existing record.
        /// </summary>
        private short? _IntIdEstadoPedidoAlFinalizar;
        public short? IntIdEstadoPedidoAlFinalizar 
        { 
            get => _IntIdEstadoPedidoAlFinalizar;
            set => SetProperty(ref _IntIdEstadoPedidoAlFinalizar, value);
        }
        private short? _IntIdEstadoPedidoAtras;
        public short? IntIdEstadoPedidoAtras 
        { 
            get => _IntIdEstadoPedidoAtras;
            set => SetProperty(ref _IntIdEstadoPedidoAtras, value);
        }
        private bool _BitPermiteCambioInteractivoAdelante;
        public bool BitPermiteCambioInteractivoAdelante 
        { 
            get => _BitPermiteCambioInteractivoAdelante;
            set => SetProperty(ref _BitPermiteCambioInteractivoAdelante, value);
        }
        private bool _BitPermiteCambioInteractivoAtras;
        public bool BitPermiteCambioInteractivoAtras 
        { 
            get => _BitPermiteCambioInteractivoAtras;
            set => SetProperty(ref _BitPermiteCambioInteractivoAtras, value);
        }
        /// <summary>
        /// The print-on-entry settings here and the print-on-exit settings below each come as a
        /// flag, a path and a type. They are independent properties, so turning a flag off leaves
        /// its path and type values in place.
        /// </summary>
        private bool _BitImprimirDocumentoAlEntrar;
        public bool BitImprimirDocumentoAlEntrar 
        { 
            get => _BitImprimirDocumentoAlEntrar;
            set => SetProperty(ref _BitImprimirDocumentoAlEntrar, value);
        }
        private string _StrPathDocumento;
        public string StrPathDocumento 
        { 
            get => _StrPathDocumento;
            set => SetProperty(ref _StrPathDocumento, value);
        }
        private int _IntOrden;
        public int IntOrden 
        { 
            get => _IntOrden;
            set => SetProperty(ref _IntOrden, value);
        }
        /// <summary>
        /// On entry the document type is a short, but the matching exit setting
        /// IntTipoDocumentoImprimirAlSalir is an int. Copy code between them must respect the
        /// narrower type.
        /// </summary>
        private short _IntTipoDocumentoImprimir;
        public short IntTipoDocumentoImprimir 
        { 
            get => _IntTipoDocumentoImprimir;
            set => SetProperty(ref _IntTipoDocumentoImprimir, value);
        }
        private bool _BitImprimirDocumentoAlSalir;
        public bool BitImprimirDocumentoAlSalir 
        { 
            get => _BitImprimirDocumentoAlSalir;
            set => SetProperty(ref _BitImprimirDocumentoAlSalir, value);
        }
        private string _StrPathDocumentoAlSalir;
        public string StrPathDocumentoAlSalir 
        { 
            get => _StrPathDocumentoAlSalir;
            set => SetProperty(ref _StrPathDocumentoAlSalir, value);
        }
        private int _IntTipoDocumentoImprimirAlSalir;
        public int IntTipoDocumentoImprimirAlSalir 
        { 
            get => _IntTipoDocumentoImprimirAlSalir;
            set => SetProperty(ref _IntTipoDocumentoImprimirAlSalir, value);
        }
        /// <summary>
        /// The process flags and the process ids are separate non-nullable values. An id with no
        /// value reads 0 whether its flag is true or false.
        /// </summary>
        private bool _BitCorrerProcesoAlEntrar;
        public bool BitCorrerProcesoAlEntrar 
        { 
            get => _BitCorrerProcesoAlEntrar;
            set => SetProperty(ref _BitCorrerProcesoAlEntrar, value);
        }
        /// <summary>
        /// Declared as int, not int?, so "no process" cannot be told apart from id 0 using this
        /// property alone.
        /// </summary>
        private int _IntIdProcesoAlEntrar;
        public int IntIdProcesoAlEntrar 
        { 
            get => _IntIdProcesoAlEntrar;
            set => SetProperty(ref _IntIdProcesoAlEntrar, value);
        }
        private bool _BitCorrerProcesoAlSalir;
        public bool BitCorrerProcesoAlSalir 
        { 
            get => _BitCorrerProcesoAlSalir;
            set => SetProperty(ref _BitCorrerProcesoAlSalir, value);
        }
        private int _IntIdProcesoAlSalir;
        public int IntIdProcesoAlSalir 
        { 
            get => _IntIdProcesoAlSalir;
            set => SetProperty(ref _IntIdProcesoAlSalir, value);
        }
        private bool _BitCotizacion;
        public bool BitCotizacion 
        { 
            get => _BitCotizacion;
            set => SetProperty(ref _BitCotizacion, value);
        }
        /// <summary>
        /// The foreground and background colors are stored as decimal numbers. This class does not
        /// interpret their values.
        /// </summary>
        private decimal _NumForeColor;
        public decimal NumForeColor 
        { 
            get => _NumForeColor;
            set => SetProperty(ref _NumForeColor, value);
        }
        private bool _BitAfectaDisponibleRentaActivo;
        public bool BitAfectaDisponibleRentaActivo 
        { 
            get => _BitAfectaDisponibleRentaActivo;
            set => SetProperty(ref _BitAfectaDisponibleRentaActivo, value);
        }
        private bool _BitPermitePerdidasRupturasRentaActivo;
        public bool BitPermitePerdidasRupturasRentaActivo 
        { 
            get => _BitPermitePerdidasRupturasRentaActivo;
            set => SetProperty(ref _BitPermitePerdidasRupturasRentaActivo, value);
        }
        private decimal _NumBackColor;
        public decimal NumBackColor 
        { 
            get => _NumBackColor;
            set => SetProperty(ref _NumBackColor, value);
        }

        private ObservableCollection<Merlin_MovimientoDocumentos_Pedidos_Enc> _Merlin_MovimientoDocumentos_Pedidos_Enc;
        /// <summary>
        /// Marked SQLite.Ignore, so sqlite-net leaves this list out of the table for this class;
        /// related headers must be attached by code that loads them.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_MovimientoDocumentos_Pedidos_Enc> Merlin_MovimientoDocumentos_Pedidos_Enc
        {
            get { return _Merlin_MovimientoDocumentos_Pedidos_Enc; }
            set { SetProperty(ref _Merlin_MovimientoDocumentos_Pedidos_Enc, value); }
        }
    }
}
