using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.Engine
{
    /// <summary>
    /// States and lines a document keeps beside its own while a purchase invoice is imported into
    /// it or a rental order is set up.
    /// </summary>
    public partial class EngineDocument
    {
        /// <summary>
        /// Second and third validators of the document; null while none is in use.
        /// </summary>
        public EstadoProceso EstadoValidar2 { get; set; }
        public EstadoProceso EstadoValidar3 { get; set; }

        /// <summary>
        /// The validation state of the detail as a whole, gathered from its lines.
        /// </summary>
        public EstadoProceso DetailX { get; } = new EstadoProceso();

        private AsyncObservableCollection<Merlin_Movimientos_Pedidos> _DetailPedidos;
        /// <summary>
        /// Order lines (rental dates) of the document's detail.
        /// </summary>
        public AsyncObservableCollection<Merlin_Movimientos_Pedidos> DetailPedidos
        {
            get => _DetailPedidos;
            set => SetProperty(ref _DetailPedidos, value);
        }
    }
}
