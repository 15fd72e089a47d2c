using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public partial class BatchProcessorForAdditionalDetailsVM
    {
        /// <summary>
        /// Groups the document's lines that still need lots (item requires lots, state Nuevo or
        /// Ninguno) by item, warehouse and inventory movement into one virtual line each, whose
        /// quantity is what those lines still lack in lots. The lots chosen on a virtual line
        /// (GestorLotes) are spread over the real lines on save.
        /// </summary>
        public Task ConsolidarRegistros()
        {
            ListaItemsAgupada = ListaItemsAgupada ?? new AsyncObservableCollection<IDetalleMovimiento>();
            ListaItemsAgupada.Clear();
            if (GestorDocumento?.Detail == null) return Task.CompletedTask;

            IdDocumento = GestorDocumento.Header?.StrIdDocumento;
            if (GestorLotes != null) GestorLotes.Documento = GestorDocumento.Header;

            var grupos = GestorDocumento.Detail
                .Where(x => x.Merlin_ConceptosFacturacion != null && x.Merlin_ConceptosFacturacion.RequiereLote
                    && (x.EstadoControl == EstadoControlable.Nuevo || x.EstadoControl == EstadoControlable.Ninguno))
                .GroupBy(x => new { x.NumIdConcepto, x.IntIdBodega, x.IntIdMovimientoInv });
            foreach (var grupo in grupos)
            {
                var primero = grupo.First();
                var pendiente = grupo.Sum(x => x.NumCantidad - (x.EvvaRex_inv_MovimientoLote?.Sum(m => m.Cantidad) ?? 0));
                if (pendiente <= 0) continue;
                ListaItemsAgupada.Add(new MovimientoBase
                {
                    DontHandleOnPropertyChanged = true,
                    NumIdConcepto = grupo.Key.NumIdConcepto,
                    Merlin_ConceptosFacturacion = primero.Merlin_ConceptosFacturacion,
                    IntIdBodega = grupo.Key.IntIdBodega,
                    IntIdMovimientoInv = grupo.Key.IntIdMovimientoInv,
                    StrIdDocumento = primero.StrIdDocumento,
                    NumCantidad = pendiente,
                    NumCantidadDigitada = pendiente,
                    IdProduccion = Guid.NewGuid().ToString().Substring(0, 20),
                    EstadoControl = EstadoControlable.Nuevo,
                    EvvaRex_inv_MovimientoLote = new List<EvvaRex_inv_MovimientoLote>(),
                });
            }
            if (ListaItemsAgupada.Count > 0) Registro = ListaItemsAgupada[0];
            return Task.CompletedTask;
        }

        /// <summary>
        /// Saving needs consolidated lines, each with its quantity fully covered by its lots.
        /// </summary>
        public bool CanExecuteSave(object p)
        {
            return ListaItemsAgupada != null && ListaItemsAgupada.Count > 0
                && ListaItemsAgupada.All(x => (x.EvvaRex_inv_MovimientoLote?.Sum(m => m.Cantidad) ?? 0) == x.NumCantidad);
        }

        /// <summary>
        /// Spreads the virtual lines' lot movements over the real lines (DistribuirMovLote), marks
        /// the real lines confirmed and drops the virtual movements, in one save; then reports the
        /// document as confirmed and switches the processor off.
        /// </summary>
        public async void ExecuteSave(object p)
        {
            if (!CanExecuteSave(p)) return;

            var detalleDocReal = GestorDocumento.Detail.Cast<IDetalleMovimiento>().ToList();
            var movLoteVirtual = new List<EvvaRex_inv_MovimientoLote>();
            foreach (var agrupado in ListaItemsAgupada)
            {
                foreach (var mov in agrupado.EvvaRex_inv_MovimientoLote)
                {
                    mov.Merlin_ConceptosFacturacion = mov.Merlin_ConceptosFacturacion ?? agrupado.Merlin_ConceptosFacturacion;
                    movLoteVirtual.Add(mov);
                }
            }

            var movLoteReal = new List<EvvaRex_inv_MovimientoLote>();
            using (var dpCx = Cx.CloneOrDefault(GestorDocumento.Context))
            {
                foreach (var det in detalleDocReal.Where(x => x.IdProduccion != null))
                    movLoteReal.AddRange(await LotesInventariosRepository.GetEvvaRex_inv_MovimientoLoteByIdProduccionAsync(det.IdProduccion, dpCx));
            }

            using (Db = Credentials.Db)
            {
                DistribuirMovLote(Db, movLoteVirtual, movLoteReal, detalleDocReal);
                MarcarRegistroRealConfirmado(Db, detalleDocReal);
                // The virtual movements stood on the grouped lines only; their quantities now stand on the real lines.
                foreach (var mov in movLoteVirtual)
                    Db.Entry(mov).State = EntityState.Deleted;
                await Db.SaveChangesAsync();
            }

            IdDocumentoConfirmado = IdDocumento;
            Activar = false;
        }

        /// <summary>
        /// Deletes the lot movements taken on the virtual lines and switches the processor off.
        /// </summary>
        public async void ExecuteCancel(object p)
        {
            var movimientos = ListaItemsAgupada?.Where(x => x.EvvaRex_inv_MovimientoLote != null).SelectMany(x => x.EvvaRex_inv_MovimientoLote).ToList();
            if (movimientos != null && movimientos.Count > 0)
            {
                using (var dpCx = Cx.CloneOrDefault(GestorDocumento?.Context))
                {
                    foreach (var mov in movimientos.Where(x => x.Id != 0))
                        await LotesInventariosRepository.DeleteEvvaRex_inv_MovimientoLoteByIdAsync(mov.Id, dpCx);
                }
            }
            ListaItemsAgupada = new AsyncObservableCollection<IDetalleMovimiento>();
            Activar = false;
        }
    }
}
