/*
 * Recomputes running balances for lot inventory movements and writes them back. One lot's
 * movements, or all movements, are loaded through LotesInventariosRepository on a default context.
 * The all-lots path groups them by IdLote and feeds each group to the private worker. The worker
 * walks its list in the order given, accumulates Saldo and SaldoOpc, and updates only those two
 * columns per row. ProgresoReproceso counts finished lots during the full reprocess.
 */
using EvvaRex.Common.Enums;
using EvvaRex.Common.Extensions;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using Im = EvvaRex.Modelos.Shared.Inventario;


namespace EvvaRex.BussinessObjects.Inventario
{
    public class KardexLote : BaseModel
    {
        public async Task ProcesarKardexLote(decimal IdLote)
        {
            using (var dpCx = Cx.Default())
            {
                var Movimientos = await LotesInventariosRepository.GetEvvaRex_inv_MovimientoLoteByIdLoteAsync(IdLote, dpCx);
                
                await ProcesarKardexLote(dpCx, Movimientos);
            }
        }

        async Task ProcesarKardexLote(DapperContext context,List<EvvaRex_inv_MovimientoLote> Movimientos)
        {
            // The loop runs on a thread-pool task with its own clone of the caller's context;
            // awaiting it keeps lots sequential.
            await Task.Factory.StartNew(() =>{ 
            using (var dpCx = Cx.Clone(context))
            {
                EvvaRex_inv_MovimientoLote LastMov = null;

                int factor = 1;
                foreach (var mov in Movimientos)
                {
                    // The first movement seeds both balances with its own quantity whatever its
                    // direction; a missing CantidadOpc counts as zero.
                    if (null == LastMov)
                    {
                        mov.Saldo = mov.Cantidad;
                        mov.SaldoOpc = !mov.CantidadOpc.HasValue? 0 : mov.CantidadOpc.Value;
                    }
                    else
                    {

                        // Only StrSentido "I" adds; any other value subtracts. Quantities 10, then
                        // 4 ("I"), then 3 (other) give balances 10, 14, 11.
                        factor = mov.Merlin_INV_TipoMovimiento.StrSentido == "I" ? 1 : -1;


                        mov.Saldo = LastMov.Saldo + ((mov.Cantidad) * factor);
                        mov.SaldoOpc = LastMov.SaldoOpc + ((!mov.CantidadOpc.HasValue ? 0 : mov.CantidadOpc.Value) * factor);
                    }
                    dpCx.Update(mov, mov.GetMemberNames(g => new { g.Saldo, g.SaldoOpc }));
                    LastMov = mov;
                }
            }
            });
        }

        private ProgresoTarea _ProgresoReproceso;

        public ProgresoTarea ProgresoReproceso
        {
            get { return _ProgresoReproceso; }
            set { this.SetProperty(ref _ProgresoReproceso, value); }
        }

        public async Task ProcesarKardexLote()
        {
            // A fresh progress object per call makes counts start at zero and raises change
            // notification through SetProperty.
            ProgresoReproceso = new Modelos.Shared.Base.ProgresoTarea();
            using (var dpCx = Cx.Default())
            {
                var Movimientos = await LotesInventariosRepository.GetEvvaRex_inv_MovimientoLoteAllAsync(dpCx);
                List<EvvaRex_inv_MovimientoLote> mov = Movimientos;
                List<decimal> IdLotes = new List<decimal>();
                await Task.Factory.StartNew(() =>
                {
                    IdLotes = Movimientos.Select(x => x.IdLote).Distinct().ToList();
                });
                // The total is set only after the distinct lot ids are known, before any lot is
                // processed.
                ProgresoReproceso.NumeroTareasAProcesar = IdLotes.Count();
                foreach (var IdLote in IdLotes)
                {
                    List<EvvaRex_inv_MovimientoLote> tmpMov = mov.Where(x => x.IdLote == IdLote).ToList();
                    await ProcesarKardexLote(dpCx, tmpMov);
                    ProgresoReproceso.NumeroTareasProcesadas= ProgresoReproceso.NumeroTareasProcesadas + 1;
                }

            }
        }


    }
}
