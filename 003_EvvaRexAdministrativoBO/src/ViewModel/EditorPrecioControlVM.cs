/*
 * Edits the price of one movement detail. Running CrearModificarCommand sends DetalleMov's list,
 * concept, price id and typed billing value, together with the ImpuestoIncluido flag, to
 * GestorPrecios.ActualizarPrecio. It then either writes the resulting price id back onto
 * DetalleMov or merges the returned inconsistencies into this view model's EstadoValidar.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects;
using EvvaRex.Modelos.Transaccional;
using System.Windows.Input;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class EditorPrecioControlVM : EvvaRexViewModelBase
    {
        private Precios _GestorPrecios;
        private IDetalleMovimiento _DetalleMov;
        private bool _ImpuestoIncluido;
        private bool _ComoPrecioNuevo;


        public EditorPrecioControlVM() : base()
        {
            GestorPrecios = new Precios();
            CrearModificarCommand = new Modelos.Base.DelegateCommand(ExecuteCrearModificar, CanExecuteCrearModificar, Key.Escape);
        }

        public Precios GestorPrecios { get => _GestorPrecios; set => SetProperty(ref _GestorPrecios, value); }

        public IDetalleMovimiento DetalleMov { get => _DetalleMov; set => SetProperty(ref _DetalleMov, value); }

        public bool ImpuestoIncluido { get => _ImpuestoIncluido; set => SetProperty(ref _ImpuestoIncluido, value); }

        public bool ComoPrecioNuevo { get => _ComoPrecioNuevo; set => SetProperty(ref _ComoPrecioNuevo, value); }

        #region CrearModificarCommand
        public Modelos.Base.DelegateCommand CrearModificarCommand { get; set; }

        public bool CanExecuteCrearModificar(object p)
        {
            return true;
        }

        public async void ExecuteCrearModificar(object p)
        {
            // DetalleMov must be set before the command runs, and its NumValorFacturacionDigitado
            // must hold a value, because reading .Value on an empty nullable throws.
            var EstadoPrecio = await GestorPrecios.ActualizarPrecio(
                DetalleMov.IntIdLista, DetalleMov.NumIdConcepto,
                DetalleMov.NumIdprecio, DetalleMov.NumValorFacturacionDigitado.Value, ImpuestoIncluido);

            if (!EstadoPrecio.TieneInconsistencias)
            {
                // On success the analysed object is read as a price-list detail row and its
                // NumIdPrecio is copied onto the detail; a null result leaves the detail's price
                // id unchanged.
                var DetPrecio = (Merlin_ListaPreciosdetalle)EstadoPrecio.ObjetoAnalizado;
                if (DetPrecio != null) DetalleMov.NumIdprecio = DetPrecio.NumIdPrecio;
            }
            else EstadoValidar.Join(EstadoPrecio);
        }
        #endregion
    }
}
