/*
 * Recomputes the running balances Saldo and SaldoOpc of lot movements, either for one lot or for
 * every lot in turn. Each lot's movements are walked in the order the repository returns them, and
 * each balance is built from the previous movement's balance. Only those two properties are marked
 * modified before saving. The all-lots pass reports its progress through ProgresoReproceso.
 */
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using InvRepo = EvvaRex.Modelos.DataRepository.LotesInventariosRepository;
namespace EvvaRex.BussinessObjects.Inventory
{
    public class KardexLote : BaseModel
    {

        public async Task ProcesarKardexLote(decimal IdLote)
        {

            using (EvvaRexEntities context = Credentials.DbNoDetectChanges)
            {
                // The movements go to the worker in the repository's order; a different order
                // would change every balance after the first.
                var Movimientos = await InvRepo.GetEvvaRex_inv_MovimientoLoteByIdLoteAsync(IdLote, context);
                await ProcesarKardexLote(context, Movimientos);
            }
        }

        private async Task ProcesarKardexLote(EvvaRexEntities context, List<EvvaRex_inv_MovimientoLote> Movimientos)
        {
            // The loop and SaveChanges run on a thread-pool task that is awaited, so the caller's
            // context is used by only one task at a time.
            await Task.Factory.StartNew(() =>
            {
                EvvaRex_inv_MovimientoLote tmpLote = null;
                var i = 1;
                foreach (var mov in Movimientos)
                {
                    // The first movement sets the balance to its own quantity, with no sign,
                    // whatever its direction; a null CantidadOpc counts as 0.
                    if (tmpLote == null)
                    {
                        mov.Saldo = mov.Cantidad;
                        mov.SaldoOpc = !mov.CantidadOpc.HasValue ? 0 : mov.CantidadOpc.Value;
                    }
                    else
                    {
                        // Later movements add when StrSentido is "I" and subtract otherwise.
                        // Example: quantities 10 (first), 4 with "I", then 3 without give balances
                        // 10, 14 and 11.
                        i = mov.Merlin_INV_TipoMovimiento.StrSentido == "I" ? 1 : -1;
                        mov.Saldo = tmpLote.Saldo + (mov.Cantidad * i);
                        mov.SaldoOpc = tmpLote.SaldoOpc + ((!mov.CantidadOpc.HasValue ? 0 : mov.CantidadOpc.Value) * i);
                    }
                    context.Entry(mov).Property(p => p.Saldo).IsModified = true;
                    context.Entry(mov).Property(p => p.SaldoOpc).IsModified = true;
                    tmpLote = mov;
                }
                // A single SaveChanges writes the balances of the whole list.
                context.SaveChanges();
            });

        }
        private ProgresoTarea _ProgresoReproceso;

        public ProgresoTarea ProgresoReproceso
        {
            set { SetProperty(ref _ProgresoReproceso, value); }
            get { return _ProgresoReproceso; }
        }

        public async Task ProcesarKardexLote()
        {
            // A fresh progress object replaces any previous one on each full run.
            ProgresoReproceso = new ProgresoTarea();
            using (var db = Credentials.Db)
            {
                var Movimientos = await InvRepo.GetEvvaRex_inv_MovimientoLoteAllAsync(db);
                var mov = Movimientos;
                var IdLotes = new List<decimal>();
                await Task.Factory.StartNew(() =>
                {
                    IdLotes = mov.Select(x => x.IdLote).Distinct().ToList();
                });
                ProgresoReproceso.NumeroTareasAProcesar = IdLotes.Count();
                foreach (var IdLote in IdLotes)
                {
                    // Filtering keeps each lot's movements in the order of the full list, and
                    // every lot is saved through the same db context.
                    var tmpMov = mov.Where(x => x.IdLote == IdLote).ToList();
                    await ProcesarKardexLote(db, tmpMov);
                    ProgresoReproceso.NumeroTareasProcesadas++;
                }
            }

        }
    }
}
