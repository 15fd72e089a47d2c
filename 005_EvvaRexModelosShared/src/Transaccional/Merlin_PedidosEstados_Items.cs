/*
 * Holds one Merlin_PedidosEstados_Items record: an item state identified by a short id, with a
 * name, an optional background color, an execution order value and several flags. Setters go
 * through SetProperty, inherited from BaseModel. Two ignored properties of this same type,
 * Merlin_PedidosEstados_Items1 and Merlin_PedidosEstados_Items2, can point to other item-state
 * objects. This class has no id field for either reference, so it does not say which record each
 * one points to.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_PedidosEstados_Items : BaseModel
    {
        private short _IntIdEstadoItem;
        public short IntIdEstadoItem 
        { 
            get => _IntIdEstadoItem;
            set => SetProperty(ref _IntIdEstadoItem, value);
        }
        private string _StrNombreEstadoItem;
        public string StrNombreEstadoItem 
        { 
            get => _StrNombreEstadoItem;
            set => SetProperty(ref _StrNombreEstadoItem, value);
        }
        /// <summary>
        /// Nullable, unlike the non-nullable NumBackColor in Merlin_PedidosEstados, so null stands
        /// for no color.
        /// </summary>
        private decimal? _NumBackColorEstado;
        public decimal? NumBackColorEstado 
        { 
            get => _NumBackColorEstado;
            set => SetProperty(ref _NumBackColorEstado, value);
        }
        private bool _BitEsFacturable;
        public bool BitEsFacturable 
        { 
            get => _BitEsFacturable;
            set => SetProperty(ref _BitEsFacturable, value);
        }
        /// <summary>
        /// A short value. Nothing in this class sorts by it or checks that it is unique.
        /// </summary>
        private short _IntSecuenciaEjecucion;
        public short IntSecuenciaEjecucion 
        { 
            get => _IntSecuenciaEjecucion;
            set => SetProperty(ref _IntSecuenciaEjecucion, value);
        }
        private bool _BitOTBR_VisibleCenPorRecibir;
        public bool BitOTBR_VisibleCenPorRecibir 
        { 
            get => _BitOTBR_VisibleCenPorRecibir;
            set => SetProperty(ref _BitOTBR_VisibleCenPorRecibir, value);
        }
        private bool _BitOTBR_VisibleCenPreparacion;
        public bool BitOTBR_VisibleCenPreparacion 
        { 
            get => _BitOTBR_VisibleCenPreparacion;
            set => SetProperty(ref _BitOTBR_VisibleCenPreparacion, value);
        }
        private bool _BitIntentarMoverPedido;
        public bool BitIntentarMoverPedido 
        { 
            get => _BitIntentarMoverPedido;
            set => SetProperty(ref _BitIntentarMoverPedido, value);
        }
        /// <summary>
        /// A nullable short that matches the type of Merlin_PedidosEstados.IntIdEstadoPedido. It
        /// holds a value of that type, but this class does not check that the value exists.
        /// </summary>
        private short? _IntIdEstadoPedido;
        public short? IntIdEstadoPedido 
        { 
            get => _IntIdEstadoPedido;
            set => SetProperty(ref _IntIdEstadoPedido, value);
        }
        /// <summary>
        /// A nullable int that is not tied to BitIntentarMoverPedido here; either one can be set
        /// without the other.
        /// </summary>
        private int? _IntCuandoMoverPedido;
        public int? IntCuandoMoverPedido 
        { 
            get => _IntCuandoMoverPedido;
            set => SetProperty(ref _IntCuandoMoverPedido, value);
        }
        private bool _BitPrinterControl;
        public bool BitPrinterControl 
        { 
            get => _BitPrinterControl;
            set => SetProperty(ref _BitPrinterControl, value);
        }

        /// <summary>
        /// Both self-typed properties start as null and are skipped by sqlite-net. If two objects
        /// refer to each other, code that walks these references must guard against cycles.
        /// </summary>
        private Merlin_PedidosEstados_Items _Merlin_PedidosEstados_Items1;
        [SQLite.Ignore]
        public virtual Merlin_PedidosEstados_Items Merlin_PedidosEstados_Items1
        {
            get { return _Merlin_PedidosEstados_Items1; }
            set { SetProperty(ref _Merlin_PedidosEstados_Items1, value); }
        }

        private Merlin_PedidosEstados_Items _Merlin_PedidosEstados_Items2;
        [SQLite.Ignore]
        public virtual Merlin_PedidosEstados_Items Merlin_PedidosEstados_Items2
        {
            get { return _Merlin_PedidosEstados_Items2; }
            set { SetProperty(ref _Merlin_PedidosEstados_Items2, value); }
        }
    }
}
