/*
 * View model for reprocessing inventory, exposing a reprocess command and bindable properties for
 * the documents to reprocess, the item and the start date. The constructor sets the default Dapper
 * context, creates the command and raises its can-execute change. After that, every property
 * change runs the handler, which passes FechaInicial through TruncTime and raises the command's
 * can-execute change again.
 */
using Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;


namespace EvvaRex.BussinessObjects.Inventario
{
    public class ReprocesarInventarioVM : BaseModel
    {
        public ReprocesarInventarioVM()
        {
            Init();
        }

        /// <summary>
        /// DelegateCommands must run before RefreshCommands, which raises an event on the command
        /// that DelegateCommands creates; the handler is attached last, so this setup does not
        /// trigger it.
        /// </summary>
        private void Init()
        {
            Context = Cx.Default();
            //cargar los comandos de la interface
            DelegateCommands();
            //cargar los delegados de los comandos
            //habilita o inhabilita los controles
            //dependiendo de que ninguna restriccion falle

            RefreshCommands();
            //evento de la vista con el checked del catalogo
            this.PropertyChanged += ReprocesarInventarioVM_PropertyChanged;
        }

        public DapperContext Context { get; set; }

        private List<Merlin_MovimientoDocumentosFacturacion_Enc> _ListaDocumentosAReprocesar;
        public List<Merlin_MovimientoDocumentosFacturacion_Enc> ListaDocumentosAReprocesar
        {
            get => _ListaDocumentosAReprocesar;
            set => SetProperty(ref _ListaDocumentosAReprocesar, value);
        }

        private Merlin_ConceptosFacturacion _Item;
        public Merlin_ConceptosFacturacion Item
        {
            get => _Item;
            set => SetProperty(ref _Item, value);
        }

        private DateTime _FechaInicial;
        public DateTime FechaInicial
        {
            get => _FechaInicial;
            set => SetProperty(ref _FechaInicial, value);
        }

        /// <summary>
        /// Unlike the properties above, this is a plain auto-property, so assigning it raises no
        /// change notification.
        /// </summary>
        public List<Merlin_Inv_HistoricoInventario> ListaSaldos { get; set; }

        //validar el procesamiento de la fecha.
        private async void ReprocesarInventarioVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            if (e.PropertyName == nameof(FechaInicial))
            {
                // This assignment goes through SetProperty again and can re-enter this handler
                // with the already truncated date.
                FechaInicial = FechaInicial.TruncTime();
            }

            // Runs for every property change, not only for the date.
            RefreshCommands();
        }

        /**
         * Delegated Command
         * **/
        public DelegateCommandBase ReprocesarCommand { get; set; }

        private void DelegateCommands()
        {
            ReprocesarCommand = new DelegateCommandBase(ExecuteReprocesar, CanExecuteReprocesar);
        }

        private void RefreshCommands()
        {
            ReprocesarCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Always true, so the command is always enabled.
        /// </summary>
        public bool CanExecuteReprocesar(object p)
        {
            return true;
        }

        public void ExecuteReprocesar(object p)
        {
        }

        public async Task ReprocesarInventario(IDetalleMovimiento Idetalle)
        {
        }

        private async Task ProcesarItemRemision(IDetalleMovimiento Idetalle)
        {
        }

        private async Task ProcesarItemFactura(IDetalleMovimiento Idetalle)
        {
        }

        private async Task ProcesarItemDescorche(IDetalleMovimiento Idetalle)
        {
        }

        private async Task ProcesarItemProduccion(IDetalleMovimiento Idetalle)
        {
        }

        private async Task ProcesarItemtraslado(IDetalleMovimiento detalle)
        {
        }

        public async Task RerprocesarTransaccionaAjusteInv(IDetalleMovimiento detalle)
        {

        }
    }
}
