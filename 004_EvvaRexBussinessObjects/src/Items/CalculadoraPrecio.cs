/*
 * Holds one billing concept and recomputes its suggested sale prices when its cost or profit rate
 * changes. It also converts between a hand-edited price and its profit rate. Each adjust method
 * follows the same steps: clone the context, lock the item's propagation, change the cost or rate,
 * and run ItemFuncs.CalcularPrecioSugeridoAsync over the item's latest cost. It then unlocks
 * propagation. NuevoPrecio and PorcentajeUtilidadActual are derived from each other against that
 * same latest cost. The constructor wires GuardarPrecioListaCommand to ExecuteGuardarPrecioLista
 * and CanExecuteGuardarPrecioLista.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using System;
using System.Linq;
using EvvaRex.Recursos.Controles;
using NReco.PivotData;

namespace EvvaRex.BussinessObjects.Items
{
    public class CalculadoraPrecio
    {
        /// <summary>
        /// Each adjust method clones this context inside a using block, so every clone is disposed
        /// once its recalculation finishes.
        /// </summary>
        readonly DapperContext context = null;
        public CalculadoraPrecio(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            Item = item;
            this.context = context;
            GuardarPrecioListaCommand = new DelegateCommandBase(
                ExecuteGuardarPrecioLista,
                CanExecuteGuardarPrecioLista
            );
        }

        /// <summary>
        /// Built in the constructor; its can-execute check returns true for any argument.
        /// </summary>
        public DelegateCommandBase GuardarPrecioListaCommand { get; set; }
        public Merlin_ConceptosFacturacion Item { get;  set; }
        public bool CrearCosto { get; set; }
        public decimal CostoAnterior { get; set; }

        public async Task AjustarCostoEstandarAsync(decimal nuevoCosto)
        {
            using (var dpCx = context.Clone())
            {
                // Propagation stays locked across both cost assignments and the recalculation, and
                // is unlocked only after the awaited call returns.
                Item.LockINPC_Propagation();
                // Both the standard cost and the latest cost take the new value, and the suggested
                // prices are then computed from UltimoCosto.
                Item.NumValorCostoEstandar = nuevoCosto;
                Item.UltimoCosto.NumCostoUltimo = nuevoCosto;
                await ItemFuncs.CalcularPrecioSugeridoAsync(Item.UltimoCosto, dpCx);
                Item.UnLockINPC_Propagation();
            }
        }

        public async Task AjustarTasaAsync(decimal tasa)
        {
            using (var dpCx = context.Clone())
            {
                Item.LockINPC_Propagation();
                // Every list price of the latest cost gets the same rate.
                foreach (Merlin_ListaPreciosdetalle precio in Item.UltimoCosto.Precios)
                {
                    precio.NumPorcentajeUtilidad = tasa;
                    await ItemFuncs.CalcularPrecioSugeridoAsync(Item.UltimoCosto,context);
                }
                Item.UnLockINPC_Propagation();
            }
        }

        public async Task AjustarTasaListaAsync(int idLista, decimal tasa)
        {
            using (var dpCx = context.Clone())
            {
                Item.LockINPC_Propagation();
                // Only the first price whose list id matches is changed. With no match nothing is
                // recalculated, but the lock is still released.
                Merlin_ListaPreciosdetalle precio = Item.UltimoCosto.Precios.FirstOrDefault(p => p.IntIdlista == idLista);

                if (precio != null)
                {
                    precio.NumPorcentajeUtilidad = tasa;
                    await ItemFuncs.CalcularPrecioSugeridoAsync(Item.UltimoCosto, context);
                }

                Item.UnLockINPC_Propagation();
            }
        }

        public bool CanExecuteGuardarPrecioLista(object p)
        {
            return true;
        }

        public async void ExecuteGuardarPrecioLista(object p)
        {
            if (p is Merlin_ListaPreciosdetalle l)
            {

            }
        }

        /// <summary>Price being edited for one list.</summary>
        public decimal NuevoPrecio { get; set; }

        /// <summary>Profit rate (percent, on the sale price) of NuevoPrecio over the latest cost.</summary>
        public decimal PorcentajeUtilidadActual { get; set; }

        /// <summary>
        /// A missing item or missing latest cost counts as cost 0.
        /// </summary>
        decimal CostoActual => Item?.UltimoCosto?.NumCostoUltimo ?? 0;

        /// <summary>
        /// Rate from the price, as CalcularPrecioSugeridoAsync takes it: cost 80 and price 100
        /// give 20; a zero price gives 0.
        /// </summary>
        public void CalculateUtilidadPercentage()
        {
            // The margin is a fraction turned into a percent rounded to two places. For example,
            // cost 90 and price 120 give 30/120 = 0.25, which becomes 25.00.
            PorcentajeUtilidadActual = NuevoPrecio == 0 ? 0 : Math.Round(ItemFuncs.CalcularMargenSobrePrecio(CostoActual, NuevoPrecio) * 100, 2);
        }

        /// <summary>
        /// Price from the rate: cost / (1 - rate/100), so cost 80 at 20 gives 100; at 99 and
        /// above the price is 0, as in CalcularPrecioSugeridoAsync.
        /// </summary>
        public void CalcularNuevoPrecio()
        {
            // Capping at 99 keeps the divisor at 0.01 or more, so the division never reaches zero.
            // A negative rate gives a price below cost: cost 80 at -25 gives 80/1.25 = 64.
            NuevoPrecio = PorcentajeUtilidadActual < 99 ? CostoActual / (1 - PorcentajeUtilidadActual / 100) : 0;
        }
    }
}
