/*
 * Loads the billing document headers dated on or after FechaInicial whose module has
 * BitAfectaInventario set, with their movements and movement news, into
 * ListaDocumentosAReprocesar. Init takes the shared Db, builds the command and subscribes to the
 * view model's own property changes, so each change refreshes the command and a new FechaInicial
 * is passed through FechasHelper.IncioDelDia.
 */
using EvvaRex.Common;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Threading.Tasks;
using System.Windows.Input;
using DbContext = EvvaRex.Modelos.Transaccional.DbContext;
using EvvaRex.Recursos.Lenguaje.BussinessObjects.Inventory;
using System.Linq;
using EvvaRex.Helpers;
using System.Data;
using Dapper;

namespace EvvaRex.BussinessObjects.Inventory
{
    public class ReprocesarInventarioVM : EvvaRexViewModelBase
    {
        public ReprocesarInventarioVM()
        {
            Init();
        }

        private void Init()
        {
            db = EvvaRex.Modelos.Transaccional.Credentials.Db;
            // DelegateCommands must run before RefreshCommands, because RefreshCommands calls
            // RaiseCanExecuteChanged on ReprocesarCommand, which is still null until it is created
            // here.
            DelegateCommands();
            RefreshCommands();

            PropertyChanged += ReprocesarInventarioVM_PropertyChanged;
        }

        public EvvaRexEntities db { get; set; }

        List<Merlin_MovimientoDocumentosFacturacion_Enc> _ListaDocumentosAReprocesar;
        public List<Merlin_MovimientoDocumentosFacturacion_Enc> ListaDocumentosAReprocesar
        {
            get { return _ListaDocumentosAReprocesar; }
            set { SetProperty(ref _ListaDocumentosAReprocesar, value); }
        }

        Merlin_ConceptosFacturacion _Item;
        public Merlin_ConceptosFacturacion Item
        {
            get { return _Item; }
            set { SetProperty(ref _Item, value); }
        }

        DateTime _FechaInicial;
        public DateTime FechaInicial
        {
            get { return _FechaInicial; }
            set { SetProperty(ref _FechaInicial, value); }
        }

        /// <summary>
        /// Unlike the other properties, setting ListaSaldos raises no change notification.
        /// </summary>
        public List<Merlin_Inv_HistoricoInventario> ListaSaldos { get; set; }

        private async void ReprocesarInventarioVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FechaInicial))
            {
                // The query in DocumentosAReprocesar compares against the value this call returns,
                // not the raw date that was set.
                FechaInicial = FechasHelper.IncioDelDia(FechaInicial);
            }

            RefreshCommands();
        }

        #region Commands

        private void DelegateCommands()
        {
            // Key.Escape is passed to the DelegateCommand together with the execute and
            // can-execute methods.
            ReprocesarCommand = new DelegateCommand(ExecuteReprocesar, CanExecuteReprocesar, Key.Escape);
        }

        private void RefreshCommands()
        {
            ReprocesarCommand.RaiseCanExecuteChanged();
        }

        public DelegateCommand ReprocesarCommand { get; set; }
        public bool CanExecuteReprocesar(object p)
        {
            // The command is always enabled, so RaiseCanExecuteChanged leaves its state unchanged.
            return true;
        }

        public void ExecuteReprocesar(object p)
        {

            throw new NotImplementedException(nameof(ReprocesarCommand));
        }
        #endregion

        public async Task DocumentosAReprocesar()
        {
            // This is a separate context rather than db, and it is disposed when the block ends,
            // so the results must be fully loaded inside the block.
            using (var TmpContext = Credentials.DbNoDetectChanges)
            {
                // This only builds the query; a document dated exactly at FechaInicial is included
                // because of the >= comparison.
                var s = TmpContext.Merlin_MovimientoDocumentosFacturacion_Enc
                .Where(x => x.DatFechaDocumento >= FechaInicial && x.Merlin_Modulos.BitAfectaInventario == true)
                .Include(i => i.Merlin_Movimientos);

                // The setter raises PropertyChanged, so assigning the list here also refreshes the
                // command.
                ListaDocumentosAReprocesar = await s.Include(i => i.Merlin_Movimientos_Novedades).AsNoTracking().ToListAsync();
            }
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
